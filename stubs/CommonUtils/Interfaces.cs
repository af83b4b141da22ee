// Stand-in for the maker's CommonUtils library: the interfaces that UWDBootstrapper_Common names
// without calling any of their members, so they have none.

namespace CommonUtils.OsCommandLine
{
    public interface ICommandLineParser
    {
    }
}

namespace CommonUtils.OsDebugLog
{
    public interface ILogger
    {
    }
}

namespace CommonUtils.OsFiles
{
    public interface IFileSystem
    {
    }
}

namespace CommonUtils.OsRegistry
{
    public interface IRegistryKeyWrapperProvider
    {
    }
}

namespace CommonUtils.OsSystem
{
    public interface IOsSystem
    {
    }

    public interface IPnPDevice
    {
    }
}

namespace CommonUtils.OsSystem.MutexWrapper
{
    public interface IMutexWrapperProvider
    {
    }
}

namespace CommonUtils.OsSystem.Wpf
{
    public interface IWpfWrapper
    {
    }
}

namespace CommonUtils.Win32Api
{
    public interface IWin32ApiWrapper
    {
    }
}
