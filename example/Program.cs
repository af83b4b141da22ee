/*
 * Runs the library's three jobs in order on one bundle definition file: load localized strings,
 * parse the bundle definition, then save and reload an installed-packages cache. The single
 * localization object is handed to the bundle definition, so it is loaded first. The cache is
 * filled from the features of the definition's default installation mode, written to FOLDER, and
 * read back into a fresh settings object so the printed result reflects the file, not memory.
 */
using CommonUtils.OsFiles.XmlDocumentWrapper;
using System;
using System.IO;
using System.Linq;
using UWDBootstrapper_Common.InstalledPackages;
using UWDBootstrapper_Common.Localization;

namespace UWDBootstrapper_Common.Example
{
    /// <summary>
    /// Drives the library's three jobs as the bootstrapper application does, on the files in Resources, and prints what came back.
    /// Usage: Example.exe [/lang=LOCALE] [FOLDER], where FOLDER receives InstalledPackages.xml (the temp folder if none is given).
    /// </summary>
    public static class Program
    {
        #region Public Methods

        public static void Main(string[] args)
        {
            // The option prefix, e.g. "/lang=", so "/lang=fr-fr" yields locale "fr-fr" on the next
            // line.
            string langOption = $"/{UWDBootstrapperDefs.CMD_LANG_ID}=";
            // Without a lang option the library would take CultureInfo.CurrentUICulture, whose name can be empty (under Mono).
            string locale = args.FirstOrDefault(arg => arg.StartsWith(langOption))?.Substring(langOption.Length) ?? "en-us";
            // Only the first argument that is not a lang option is taken as the folder; any
            // further arguments are ignored.
            string folder = args.FirstOrDefault(arg => !arg.StartsWith(langOption)) ?? Path.GetTempPath();
            string resources = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
            string definitionFile = Path.Combine(resources, "BundleDefinition.xml");

            // 1. Localization
            WxlLocalization localization = new WxlLocalization();
            localization.LoadConfiguration(definitionFile, resources, locale);
            Console.WriteLine($"Locale: {localization.Locale}, LocaleId: {localization.LocaleId}, FlowDirection: {localization.FlowDirection}");
            foreach (string id in new[] { "Title", "InstallButton" })
            {
                Console.WriteLine($"String {id}: {localization.GetString(id)}");
            }

            // 2. Bundle definition
            XmlDocumentWrapperProvider xmlDocumentWrapperProvider = new XmlDocumentWrapperProvider();
            UWDBundleDefinition definition = new UWDBundleDefinition(xmlDocumentWrapperProvider, localization, definitionFile, ComponentSelectionMode.INSTALLATION_MODE);
            Console.WriteLine($"MinSupportedOsVersion: {definition.MinSupportedOsVersion}");
            Console.WriteLine($"SupportedArchitectures: {string.Join(", ", definition.SupportedArchitectures)}");
            Console.WriteLine($"BlockExtensions: {string.Join(", ", definition.BlockExtensions)}");
            foreach (CustomBurnVariable variable in definition.CustomBurnVariables)
            {
                // A variable flagged for localization holds a string id, which is looked up;
                // otherwise its value is printed as is.
                Console.WriteLine($"CustomBurnVariable {variable.Name}: {(variable.Localization ? localization.GetString(variable.Value) : variable.Value)}");
            }
            foreach (ISelectableFeature feature in definition.SelectableFeatures.Values)
            {
                // Features without a group print an empty group name through the null-conditional
                // access.
                Console.WriteLine($"SelectableFeature {feature.Id} ({feature.GetType().Name}): {feature.LocalizedName}, {feature.LocalizedDescription}, group: {feature.SelectableFeaturesGroup?.LocalizedName}");
                if (feature is SelectableFeatureInf inf)
                {
                    Console.WriteLine($"  INF files: {string.Join(", ", inf.Files)}");
                }
            }
            foreach (InstallationMode mode in definition.InstallationModes.Values)
            {
                Console.WriteLine($"InstallationMode {mode.Id}: {mode.Name}, default: {mode.Default}");
                foreach (IInstallationModeFeature feature in mode.Features.Values)
                {
                    // A null architecture is shown as "all".
                    Console.WriteLine($"  {feature.Id}, architecture: {feature.Architecture ?? "all"}, optional: {feature.Optional}");
                }
            }

            // 3. Installed packages cache: record the INF and MSI packages of the default installation mode
            InstalledPackagesSettings settings = new InstalledPackagesSettings(xmlDocumentWrapperProvider.GetXmlDocumentWrapper());
            // First throws InvalidOperationException when no mode is marked default; with several
            // defaults, the first one enumerated wins. Each key of that mode is then used to index
            // SelectableFeatures.
            foreach (string id in definition.InstallationModes.Values.First(mode => mode.Default).Features.Keys)
            {
                ISelectableFeature feature = definition.SelectableFeatures[id];
                // Published names come from the zero-based file index, so three INF files get
                // oem0.inf, oem1.inf and oem2.inf; Name keeps only the file-name part of each
                // path. Features that are neither INF nor MSI are not recorded.
                if (feature is SelectableFeatureInf inf)
                {
                    // The driver store names each INF it takes oem<N>.inf.
                    settings.InstalledINFPackages[id] = new InstalledInfPackage
                    {
                        PackageId = id,
                        InstalledInfs = inf.Files.Select((file, n) => new InstalledInf { Name = Path.GetFileName(file), PublishedName = $"oem{n}.inf" }).ToList()
                    };
                }
                else if (feature is SelectableFeatureMsi)
                {
                    // An MSI entry records only the package id.
                    settings.InstalledMSIPackages[id] = new InstalledPackage { PackageId = id };
                }
            }
            string cacheFile = Path.Combine(folder, UWDBootstrapperDefs.PACKAGES_CACHE_FILE);
            // Writes the cache file into the chosen folder, or the temp folder when none is given.
            settings.Save(cacheFile);

            // A separate instance with its own XML wrapper, so everything printed below comes from
            // the saved file.
            InstalledPackagesSettings loaded = new InstalledPackagesSettings(xmlDocumentWrapperProvider.GetXmlDocumentWrapper());
            loaded.Load(cacheFile);
            Console.WriteLine($"Loaded {cacheFile}");
            // Cast throws InvalidCastException if any loaded INF entry is not an
            // InstalledInfPackage.
            foreach (InstalledInfPackage package in loaded.InstalledINFPackages.Values.Cast<InstalledInfPackage>())
            {
                Console.WriteLine($"INF package {package.PackageId}: {string.Join(", ", package.InstalledInfs.Select(inf => $"{inf.Name} as {inf.PublishedName}"))}");
            }
            foreach (IInstalledPackage package in loaded.InstalledMSIPackages.Values)
            {
                Console.WriteLine($"MSI package {package.PackageId}");
            }
        }

        #endregion Public Methods
    }
}
