/*
 * Read-only bundle definition: blocked extensions, custom Burn variables, installation modes and
 * selectable features keyed by string, a minimum OS version and the supported architectures.
 */
using System;
using System.Collections.Generic;
using UWDBootstrapper_Common.InstalledPackages;

namespace UWDBootstrapper_Common
{
    public interface IUWDBundleDefinition
    {
        List<string> BlockExtensions { get; }
        List<CustomBurnVariable> CustomBurnVariables { get; }
        Dictionary<string, InstallationMode> InstallationModes { get; }
        Version MinSupportedOsVersion { get; }
        Dictionary<string, ISelectableFeature> SelectableFeatures { get; }
        List<string> SupportedArchitectures { get; }
    }
}
