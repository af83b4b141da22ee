/*
 * Settings filled by ParseBundleSettings from an XML file, which returns a bool: features,
 * installation mode, OS version, an optional battery minimum and unsupported adapters.
 */
using System;
using System.Collections.Generic;

namespace UWDBootstrapper_Common
{
    public interface IUWDBundleSettings
    {
        HashSet<string> Features { get; set; }
        string InstallationMode { get; set; }
        Version MinSupportedOsVersion { get; set; }
        int? MinBatteryLevel { get; set; }
        List<string> UnsupportedAdapters { get; set; }

        bool ParseBundleSettings(string xmlFile);
    }
}
