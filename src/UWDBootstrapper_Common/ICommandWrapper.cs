/*
 * Exposes the launch details of a Burn run: the requested action, the raw arguments, the display
 * level, the splash screen handle and the relation type.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;

namespace UWDBootstrapper_Common
{
    public interface ICommandWrapper
    {
        LaunchAction GetAction();
        string[] GetCommandLineArgs();
        Display GetDisplay();
        IntPtr GetSplashScreen();
        RelationType GetRelation();
    }
}
