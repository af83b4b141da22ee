/*
 * Round-trips the installed-packages cache through InstalledPackagesSettings, each instance backed
 * by its own XmlDocumentWrapper and each file written into the temporary folder that TestFolder
 * creates per test. One test saves an INF package with its INF names and an MSI package, then
 * loads the file into a second instance and checks both come back. The other tests check three
 * cases: Load throws when the Packages element is absent, a second Load replaces what the first
 * one held, and a save with no packages still writes an empty Packages element.
 */
using CommonUtils.OsFiles.XmlDocumentWrapper;
using System;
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
            // The cache file name goes inside the per-test folder, so the file is removed when the
            // folder is deleted on Dispose.
            string path = Path.Combine(Folder, UWDBootstrapperDefs.PACKAGES_CACHE_FILE);
            InstalledPackagesSettings settings = new InstalledPackagesSettings(new XmlDocumentWrapper());
            settings.InstalledINFPackages["Driver"] = new InstalledInfPackage
            {
                PackageId = "Driver",
                InstalledInfs = new List<InstalledInf> { new InstalledInf { Name = "driver.inf", PublishedName = "oem12.inf" } }
            };
            settings.InstalledMSIPackages["Panel"] = new InstalledPackage { PackageId = "Panel" };
            settings.Save(path);

            // A fresh instance with its own wrapper, so whatever Load returns can only come from
            // the saved file and not from the first instance's document.
            InstalledPackagesSettings loaded = new InstalledPackagesSettings(new XmlDocumentWrapper());
            loaded.Load(path);
            // Indexing by "Driver" throws if the key was not restored from the saved package, and
            // Assert.IsType requires exactly InstalledInfPackage and returns it typed for the
            // checks below.
            InstalledInfPackage driver = Assert.IsType<InstalledInfPackage>(loaded.InstalledINFPackages["Driver"]);
            Assert.Equal("Driver", driver.PackageId);
            InstalledInf inf = Assert.Single(driver.InstalledInfs);
            // The tuple comparison checks both the source name and the published name "oem12.inf"
            // in one assertion, so neither may be lost or swapped in the round trip.
            Assert.Equal(("driver.inf", "oem12.inf"), (inf.Name, inf.PublishedName));
            // Assert.Single also proves that the save wrote no extra MSI entry.
            Assert.Equal("Panel", Assert.Single(loaded.InstalledMSIPackages.Values).PackageId);
        }

        [Fact]
        public void LoadRefusesAFileWithoutPackages()
        {
            InstalledPackagesSettings settings = new InstalledPackagesSettings(new XmlDocumentWrapper());
            // The file has the root element but no Packages child, and the test expects
            // ArgumentNullException from Load rather than empty dictionaries.
            Assert.Throws<ArgumentNullException>(() => settings.Load(Write("InstalledPackages.xml", "<InstalledPackages/>")));
        }

        [Fact]
        public void LoadReplacesWhatAnEarlierLoadHeld()
        {
            InstalledPackagesSettings settings = new InstalledPackagesSettings(new XmlDocumentWrapper());
            // The first file fills each dictionary with one entry: Driver as an INF package and
            // Panel as an MSI.
            settings.Load(Write("first.xml", "<InstalledPackages><Packages><InfPackages><InfPackage Id='Driver'/></InfPackages><Msis><Msi Id='Panel'/></Msis></Packages></InstalledPackages>"));
            // The second file has no InfPackages element at all and a different MSI.
            settings.Load(Write("second.xml", "<InstalledPackages><Packages><Msis><Msi Id='Tools'/></Msis></Packages></InstalledPackages>"));
            // The INF dictionary must be empty even though the second file never mentions INF
            // packages, so Load clears earlier contents rather than merging, and only Tools is
            // left of the MSIs.
            Assert.Empty(settings.InstalledINFPackages);
            Assert.Equal(new[] { "Tools" }, settings.InstalledMSIPackages.Keys);
        }

        [Fact]
        public void SaveWithoutPackagesWritesNeitherInfPackagesNorMsis()
        {
            string path = Path.Combine(Folder, UWDBootstrapperDefs.PACKAGES_CACHE_FILE);
            new InstalledPackagesSettings(new XmlDocumentWrapper()).Save(path);
            // XmlDocument writes an empty element as "<Packages />" with a space, so this match
            // means that Packages was written without InfPackages or Msis children.
            Assert.Contains("<Packages />", File.ReadAllText(path));
        }

        #endregion Public Methods
    }
}
