/*
 * Carries the dependencies passed to an install bundle's Init: the command-line parser, the Burn
 * command and engine wrappers, the file system, the interaction service, the logger, popups, OS
 * and device access, and the registry, Win32 and XML wrappers. It matches the bootstrapper
 * context, except that it adds the interaction service and leaves out the mutex and WPF wrappers.
 */
using CommonUtils.OsCommandLine;
using CommonUtils.OsDebugLog;
using CommonUtils.OsFiles;
using CommonUtils.OsFiles.XmlDocumentWrapper;
using CommonUtils.OsRegistry;
using CommonUtils.OsSystem;
using CommonUtils.Win32Api;

namespace UWDBootstrapper_Common
{
    public interface IUWDInstallBundleContext
    {
        ICommandLineParser CommandLineParser { get; set; }

        ICommandWrapper CommandWrapper { get; set; }

        IEngineWrapper EngineWrapper { get; set; }

        IFileSystem FileSystem { get; set; }

        IInteractionService InteractionService { get; set; }

        ILogger Logger { get; set; }

        INotificationPopupProvider NotificationPopupProvider { get; set; }

        IOsSystem OsSystem { get; set; }

        IPnPDevice PnPDevice { get; set; }

        IRegistryKeyWrapperProvider RegistryKeyWrapperProvider { get; set; }

        IWin32ApiWrapper Win32ApiWrapper { get; set; }

        IXmlDocumentWrapperProvider XmlDocumentWrapperProvider { get; set; }
    }
}
