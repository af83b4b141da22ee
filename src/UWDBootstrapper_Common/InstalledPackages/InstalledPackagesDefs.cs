/*
 * Shared constants naming the XML elements and attributes of an installed-packages document, plus
 * the Windows folder and its INF subfolder as resolved on the running machine.
 */
using System.IO;

namespace UWDBootstrapper_Common.InstalledPackages
{
    public static class InstalledPackagesDefs
    {
        #region Public Fields

        public const string XML_INF_NAME = "Name";
        public const string XML_INF_PACKAGE_TAG = "InfPackage";
        public const string XML_INF_PACKAGES_TAG = "InfPackages";
        public const string XML_INF_PUBLISHED_NAME = "PublishedName";
        public const string XML_INF_TAG = "Inf";
        public const string XML_INSTALLATION_MODE_TAG = "InstallationMode";
        public const string XML_INSTALLED_PACKAGES_TAG = "InstalledPackages";
        public const string XML_MSI_TAG = "Msi";
        public const string XML_MSIS_TAG = "Msis";
        public const string XML_PACKAGE_ID = "Id";
        public const string XML_PACKAGES_TAG = "Packages";
        /// <summary>
        /// Resolved once, when the class is first used, from Environment.SpecialFolder.Windows;
        /// WINDOWS_INFS_DIR is built from it, and declaration order ensures this value is set
        /// first.
        /// </summary>
        public static readonly string WINDOWS_DIR = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);
        public static readonly string WINDOWS_INFS_DIR = Path.Combine(WINDOWS_DIR, "INF");

        #endregion Public Fields
    }
}
