using CommonUtils.OsFiles.XmlDocumentWrapper;
using System.Collections.Generic;
using System.IO;
using UWDBootstrapper_Common.InstalledPackages;
using Xunit;

namespace UWDBootstrapper_Common.Tests
{
    public class InstalledPackagesSettingsTests : TestFolder
    {
        #region Public Methods

        [Fact]
        public void SavedPackagesLoadIntoANewInstance()
        {
            string path = Path.Combine(Folder, UWDBootstrapperDefs.PACKAGES_CACHE_FILE);
            InstalledPackagesSettings settings = new InstalledPackagesSettings(new XmlDocumentWrapper());
            settings.InstalledINFPackages["Driver"] = new InstalledInfPackage
            {
                PackageId = "Driver",
                InstalledInfs = new List<InstalledInf> { new InstalledInf { Name = "driver.inf", PublishedName = "oem12.inf" } }
            };
            settings.InstalledMSIPackages["Panel"] = new InstalledPackage { PackageId = "Panel" };
            settings.Save(path);

            InstalledPackagesSettings loaded = new InstalledPackagesSettings(new XmlDocumentWrapper());
            loaded.Load(path);
            InstalledInfPackage driver = Assert.IsType<InstalledInfPackage>(loaded.InstalledINFPackages["Driver"]);
            Assert.Equal("Driver", driver.PackageId);
            InstalledInf inf = Assert.Single(driver.InstalledInfs);
            Assert.Equal(("driver.inf", "oem12.inf"), (inf.Name, inf.PublishedName));
            Assert.Equal("Panel", Assert.Single(loaded.InstalledMSIPackages.Values).PackageId);
        }

        #endregion Public Methods
    }
}
