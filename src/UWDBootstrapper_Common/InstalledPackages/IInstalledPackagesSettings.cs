/*
 * Holds installed INF and MSI packages in two maps keyed by id; Load reads them from an XML file
 * path and Save writes them to one.
 */
using System.Collections.Generic;

namespace UWDBootstrapper_Common.InstalledPackages
{
    public interface IInstalledPackagesSettings
    {
        Dictionary<string, IInstalledPackage> InstalledINFPackages { get; set; }
        Dictionary<string, IInstalledPackage> InstalledMSIPackages { get; set; }

        void Load(string installedInfsXmlPath);
        void Save(string installedInfsXmlPath);
    }
}
