/*
 * Minimal record of an installed package, which holds only its package id.
 */
namespace UWDBootstrapper_Common.InstalledPackages
{
    public interface IInstalledPackage
    {
        string PackageId { get; set; }
    }
}
