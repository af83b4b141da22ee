/*
 * Describes a bundle: its display name, its packages keyed by string, whether it installs per
 * machine, and a reboot-pending check done through a registry provider.
 */
using CommonUtils.OsRegistry;
using System.Collections.Generic;

namespace UWDBootstrapper_Common
{
    public interface IBundle
    {
        string DisplayName { get; set; }
        Dictionary<string, IPackage> Packages { get; set; }
        bool PerMachine { get; set; }
        bool IsRebootPendingForBundle(string bundleId, IRegistryKeyWrapperProvider registryKeyWrapperProvider);
    }
}
