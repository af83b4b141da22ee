/*
 * Holds a package identifier; InstalledInfPackage extends it with INF entries.
 */
namespace UWDBootstrapper_Common.InstalledPackages
{
    public class InstalledPackage : IInstalledPackage
    {
        #region Public Properties

        public string PackageId { get; set; }

        #endregion Public Properties
    }
}
