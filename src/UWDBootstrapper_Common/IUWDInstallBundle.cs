/*
 * Models one run of the installer bundle. It holds the run's state and result, the settings and
 * definition it loaded, the Burn action and relation type, the command-line flags, localization
 * and the service wrappers it was given. Init takes an install bundle context. The other methods
 * load configuration, check launch conditions, plan, update and configure packages, and resolve
 * Burn variables and localized strings. Most members are settable, so state, progress, the
 * acceptance answers and the return code all live on this one object.
 */
using CommonUtils.OsDebugLog;
using CommonUtils.OsFiles;
using CommonUtils.OsFiles.XmlDocumentWrapper;
using CommonUtils.OsRegistry;
using CommonUtils.OsSystem;
using CommonUtils.Win32Api;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UWDBootstrapper_Common.InstalledPackages;
using UWDBootstrapper_Common.Localization;

namespace UWDBootstrapper_Common
{
    public interface IUWDInstallBundle
    {
        InstallBundleState State { get; set; }

        InstallBundleResult Result { get; set; }

        IUWDBundleSettings BundleSettings { get; set; }

        IUWDBundleDefinition BundleDefinition { get; set; }

        string BundleId { get; }

        IBundle Bundle { get; set; }

        IUWDInstallBundlePaths BundlePaths { get; set; }
        
        LaunchAction InstallAction { get; set; }

        ICommandWrapper CommandWrapper { get; set; }

        RelationType RelationType { get; set; }

        bool IsElevated { get; }

        bool IsInstalled { get; }

        /// <summary>
        /// IgnoreReboot, DryMode, FCode, UninstallAll and Lang are get-only, and
        /// UWDBootstrapperDefs defines command-line switch ids with matching names.
        /// </summary>
        bool IgnoreReboot { get; }

        bool DryMode { get; }

        bool FCode { get; }

        bool UninstallAll { get; }

        IEngineWrapper EngineWrapper { get; set; }

        IFileSystem FileSystem { get; set; }

        string Lang { get; }

        WxlLocalization Localization { get; set; }

        ILogger Logger { get; set; }

        INotificationPopupProvider NotificationPopupProvider { get; set; }

        IOsSystem OsSystem { get; set; }

        string ProductName { get; }

        /// <summary>
        /// SummaryAccepted and RebootAccepted are nullable, so null is a third state apart from
        /// true and false.
        /// </summary>
        bool? SummaryAccepted { get; set; }

        bool? RebootAccepted { get; set; }

        bool RebootRequired { get; set; }

        IRegistryKeyWrapperProvider RegistryKeyWrapperProvider { get; set; }

        Display Display { get; set; }

        string CurrentPlatform { get; set; }

        string CurrentPackage { get; set; }

        IInstalledPackagesSettings InstalledPackagesSettings { get; set; }

        IInteractionService InteractionService { get; set; }

        RelatedOperation UpgradeAction { get; set; }

        ReturnCode ReturnCode { get; set; }

        string ResultMessage { get; set; }

        Version Version { get; set; }

        int CurrentProgress { get; set; }

        IWin32ApiWrapper Win32ApiWrapper { get; set; }

        IXmlDocumentWrapperProvider XmlDocumentWrapperProvider { get; set; }

        /// <summary>
        /// These switches are get-only; UWDBootstrapperDefs holds Burn variable names that match
        /// them.
        /// </summary>
        bool GUIComponentMultiSelectionEnabled { get; }

        bool DowngradeEnabled { get; }

        bool ModifyScreenEnabled { get; }

        bool GUIUninstallEnabled { get; }

        bool GUIShowFinalSummary { get; }

        bool GUIShowSummaryPopup { get; }

        bool ElevationRequired { get; }

        void ConfigurePackage(IPackage package);
        bool EvaluateLaunchConditions();
        string GetCurrentPlatform();
        /// <summary>
        /// Returns the Windows Forms FlowDirection, because System.Windows.Forms is the only
        /// imported namespace that defines it.
        /// </summary>
        FlowDirection GetLocalizationFlowDirection();
        string GetLocalizedString(string id);
        /// <summary>
        /// This overload also takes a string-to-string parameter map along with the id.
        /// </summary>
        string GetLocalizedString(string id, Dictionary<string, string> parameters);
        void Init(IUWDInstallBundleContext uwdInstallBundleContext);
        bool LoadConfiguration();
        void Plan();
        string ResolveBurnVariables(string resolveString);
        void UpdatePackages();
    }
}
