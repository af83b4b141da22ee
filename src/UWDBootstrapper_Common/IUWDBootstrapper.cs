/*
 * Extends the Burn bootstrapper application and the interaction service with the command and
 * engine wrappers, the installer window and the bundle model. It also declares InitTest, which
 * receives a bundle model and a bootstrapper context, and a RunTest method that takes no
 * arguments.
 */
using CommonUtils.OsCommandLine;
using CommonUtils.OsDebugLog;
using CommonUtils.OsFiles;
using CommonUtils.OsFiles.XmlDocumentWrapper;
using CommonUtils.OsRegistry;
using CommonUtils.Win32Api;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System.Windows;

namespace UWDBootstrapper_Common
{
    public interface IUWDBootstrapper : IBootstrapperApplication, IInteractionService
    {
        ICommandWrapper CommandWrapper { get; }
        IEngineWrapper EngineWrapper { get; }

        Window InstallerUIWindow { get; }
        IUWDInstallBundle Model { get; }

        void InitTest(IUWDInstallBundle installBundle, IUWDBootstrapperContext uwdBootstrapperContext);
        void RunTest();
    }
}
