/*
 * Shared constants for the bootstrapper: Burn variable names, command-line switch definitions,
 * file names, registry paths and an XML size cap, plus the component selection mode enum.
 */
namespace UWDBootstrapper_Common
{
    /// <summary>
    /// Two ways of choosing components, fixed at 0 for an installation mode and 1 for
    /// multi-selection.
    /// </summary>
    public enum ComponentSelectionMode
    {
        INSTALLATION_MODE = 0,
        MULTI_SELECTION = 1
    }

    /// <summary>
    /// A static class, so these values are only referenced by name and never instantiated.
    /// </summary>
    public static class UWDBootstrapperDefs
    {
        #region Constants

        /// <summary>
        /// Names of Burn engine variables, used as the variable argument of the engine wrapper's
        /// typed get and set methods. Several of them share names with the get-only switches on the
        /// install bundle, such as DowngradeEnabled and ElevationRequired.
        /// </summary>
        public const string Burn_CommonAppDataFolder = "CommonAppDataFolder";
        public const string Burn_DowngradeEnabled = "DowngradeEnabled";
        public const string Burn_ElevationRequired = "ElevationRequired";
        public const string Burn_GUIComponentMultiSelectionEnabled = "GUIComponentMultiSelectionEnabled";
        public const string Burn_GUIComponentSelectionEnabled = "GUIComponentSelectionEnabled";
        public const string Burn_GUIShowFinalSummary = "GUIShowFinalSummary";
        public const string Burn_GUIShowSummaryPopup = "GUIShowSummaryPopup";
        public const string Burn_GUIUninstallEnabled = "GUIUninstallEnabled";
        public const string Burn_ModifyScreenEnabled = "ModifyScreenEnabled";
        /// <summary>
        /// CommonAppDataFolder and ProcessorArchitecture are standard Burn built-in variables.
        /// </summary>
        public const string Burn_ProcessorArchitecture = "ProcessorArchitecture";
        public const string Burn_ProductName = "ProductName";
        public const string Burn_RebootPending = "RebootPending";
        public const string Burn_WixBundleElevated = "WixBundleElevated";
        public const string Burn_WixBundleInstalled = "WixBundleInstalled";
        public const string Burn_WixBundleLastUsedSource = "WixBundleLastUsedSource";
        public const string Burn_WixBundleLastUsedSourceFolder = "WixBundleLastUsedSourceFolder";
        public const string Burn_WixBundleLog = "WixBundleLog";
        public const string Burn_WixBundleName = "WixBundleName";
        public const string Burn_WixBundleOriginalSource = "WixBundleOriginalSource";
        public const string Burn_WixBundleOriginalSourceFolder = "WixBundleOriginalSourceFolder";
        public const string Burn_WixBundleProviderKey = "WixBundleProviderKey";
        public const string Burn_WixBundleSourceProcessFolder = "WixBundleSourceProcessFolder";
        public const string Burn_WixBundleSourceProcessPath = "WixBundleSourceProcessPath";
        public const string Burn_WixBundleVersion = "WixBundleVersion";
        public const string Burn_WixBundleUpgradeAction = "WixBundleUpgradeAction";
        public const string Burn_WixBundleRelationType = "WixBundleRelationType";

        /// <summary>
        /// Each switch has a description, an id and a PARAMS string listing its accepted names
        /// joined by a vertical bar. For example, dbg|debug gives two spellings, and fcode has only
        /// one.
        /// </summary>
        public const string CMD_DEBUG_DESC = "Debug mode";
        public const string CMD_DEBUG_ID = "debug";
        public const string CMD_DEBUG_PARAMS = "dbg|debug";

        public const string CMD_DRY_MODE_DESC = "Don't install/uninstall INFs";
        public const string CMD_DRY_MODE_ID = "drymode";
        public const string CMD_DRY_MODE_PARAMS = "dry|drymode";

        public const string CMD_FCODE_DESC = "Override install blocking mechanism";
        public const string CMD_FCODE_ID = "fcode";
        public const string CMD_FCODE_PARAMS = "fcode";

        public const string CMD_IGNORE_REBOOT_DESC = "Ignore reboot";
        public const string CMD_IGNORE_REBOOT_ID = "ignorereboot";
        public const string CMD_IGNORE_REBOOT_PARAMS = "ignorereboot";

        public const string CMD_LANG_DESC = "Change installer language";
        public const string CMD_LANG_ID = "lang";
        public const string CMD_LANG_PARAMS = "lang";

        public const string CMD_UNINSTALL_ALL_DESC = "Uninstall all, including INFs";
        public const string CMD_UNINSTALL_ALL_ID = "uninstallall";
        public const string CMD_UNINSTALL_ALL_PARAMS = "ua|uninstallall";

        /// <summary>
        /// The key string matches the InstallerUIWindow property name on the bootstrapper
        /// interface.
        /// </summary>
        public const string MEF_INSTALLER_UI_WINDOW = "InstallerUIWindow";

        /// <summary>
        /// File name of the installed-packages XML that InstalledPackagesSettings reads and writes
        /// through a caller-supplied path.
        /// </summary>
        public const string PACKAGES_CACHE_FILE = "InstalledPackages.xml";

        /// <summary>
        /// Suffix string for reboot-required registry names.
        /// </summary>
        public const string REG_REBOOT_REQUIRED_SUFFIX = ".RebootRequired";
        /// <summary>
        /// Uninstall key paths: the native path and the redirected Wow6432Node and Wow3264Node
        /// forms, so a lookup can cover each registry view.
        /// </summary>
        public const string REG_UNINSTALL_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        public const string REG_UNINSTALL_PATH_3264 = @"SOFTWARE\Wow3264Node\Microsoft\Windows\CurrentVersion\Uninstall";
        public const string REG_UNINSTALL_PATH_6432 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// File name of the setup settings.
        /// </summary>
        public const string SETTINGS_FILE = "setup.xml";
        /// <summary>
        /// Maximum document size, in characters, passed to XML loads such as
        /// InstalledPackagesSettings.Load: 1048576, which is 1024 times 1024.
        /// </summary>
        public const int XML_MAX_CHARACTERS = 1048576;
        #endregion
    }
}
