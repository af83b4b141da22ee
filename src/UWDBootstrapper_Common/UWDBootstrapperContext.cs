using CommonUtils.OsCommandLine;
using CommonUtils.OsDebugLog;
using CommonUtils.OsFiles;
using CommonUtils.OsFiles.XmlDocumentWrapper;
using CommonUtils.OsRegistry;
using CommonUtils.OsSystem;
using CommonUtils.OsSystem.MutexWrapper;
using CommonUtils.OsSystem.Wpf;
using CommonUtils.Win32Api;

namespace UWDBootstrapper_Common
{
    public class UWDBootstrapperContext : IUWDBootstrapperContext
    {
        /// <summary>
        /// Gets or sets the command line parser.
        /// </summary>
        /// <value>
        /// The command line parser.
        /// </value>
        public ICommandLineParser CommandLineParser { get; set; }

        /// <summary>
        /// Gets or sets the command wrapper.
        /// </summary>
        /// <value>
        /// The command wrapper.
        /// </value>
        public ICommandWrapper CommandWrapper { get; set; }

        /// <summary>
        /// Gets or sets the engine wrapper.
        /// </summary>
        /// <value>
        /// The engine wrapper.
        /// </value>
        public IEngineWrapper EngineWrapper { get; set; }

        /// <summary>
        /// Gets or sets the file system.
        /// </summary>
        /// <value>
        /// The file system.
        /// </value>
        public IFileSystem FileSystem { get; set; }

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        public ILogger Logger { get; set; }

        /// <summary>
        /// Gets or sets the mutex wrapper provider.
        /// </summary>
        /// <value>
        /// The mutex wrapper provider.
        /// </value>
        public IMutexWrapperProvider MutexWrapperProvider { get; set; }

        /// <summary>
        /// Gets or sets the popup provider.
        /// </summary>
        /// <value>
        /// The popup provider.
        /// </value>
        public INotificationPopupProvider NotificationPopupProvider { get; set; }

        /// <summary>
        /// Gets or sets the os system.
        /// </summary>
        /// <value>
        /// The os system.
        /// </value>
        public IOsSystem OsSystem { get; set; }

        /// <summary>
        /// Gets or sets the pn p device.
        /// </summary>
        /// <value>
        /// The pn p device.
        /// </value>
        public IPnPDevice PnPDevice { get; set; }

        /// <summary>
        /// Gets or sets the registry key wrapper provider.
        /// </summary>
        /// <value>
        /// The registry key wrapper provider.
        /// </value>
        public IRegistryKeyWrapperProvider RegistryKeyWrapperProvider { get; set; }

        /// <summary>
        /// Gets or sets the win32 API wrapper.
        /// </summary>
        /// <value>
        /// The win32 API wrapper.
        /// </value>
        public IWin32ApiWrapper Win32ApiWrapper { get; set; }

        /// <summary>
        /// Gets or sets the WPF wrapper.
        /// </summary>
        /// <value>
        /// The WPF wrapper.
        /// </value>
        public IWpfWrapper WpfWrapper { get; set; }

        /// <summary>
        /// Gets or sets the XML document wrapper provider.
        /// </summary>
        /// <value>
        /// The XML document wrapper provider.
        /// </value>
        public IXmlDocumentWrapperProvider XmlDocumentWrapperProvider { get; set; }
    }
}
