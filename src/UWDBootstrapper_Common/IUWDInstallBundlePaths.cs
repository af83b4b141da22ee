/*
 * Read-only locations a bundle uses: cache, log, definition, EULA, module, settings and startup
 * paths, plus the installed-packages cache file.
 */
namespace UWDBootstrapper_Common
{
    public interface IUWDInstallBundlePaths
    {
        string BundleCachePath { get; }
        string BundleLogFile { get; }
        string BundleLogFolder { get; }
        string CachePath { get; }
        string DefinitionPath { get; }
        string EulaPath { get; }
        string ModulePath { get; }
        string PackagesCacheFilePath { get; }
        string SettingsPath { get; }
        string StartupPath { get; }
    }
}
