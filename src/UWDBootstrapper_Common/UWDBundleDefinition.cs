/*
 * Reads a bundle definition XML into typed collections. The constructor loads the document through
 * the supplied wrapper and parses, in order, the required minimum OS version, optional
 * architectures and blocked extension ids, custom burn variables, the required selectable features
 * and groups, and, only in INSTALLATION_MODE, the installation modes. Features are parsed before
 * modes because each mode feature is looked up by Id in SelectableFeatures and takes its concrete
 * type from there. Names and descriptions are localized through the supplied WxlLocalization
 * during parsing, so they follow the locale it holds when the constructor runs.
 */
using CommonUtils.OsFiles.XmlDocumentWrapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UWDBootstrapper_Common.Localization;

namespace UWDBootstrapper_Common
{
    /// <summary>
    /// Name and Value come from a Variable element's attributes and are null when absent; the
    /// Localization flag comes from a required Localization attribute.
    /// </summary>
    public class CustomBurnVariable
    {
        #region Public Properties

        public bool Localization;
        public string Name;
        public string Value;

        #endregion
    }

    public class UWDBundleDefinition : IUWDBundleDefinition
    {
        #region Private Fields

        /// <summary>
        /// Decides in the constructor whether InstallationModes is filled.
        /// </summary>
        private readonly ComponentSelectionMode m_componentSelectionMode;
        /// <summary>
        /// Used to fill LocalizedName, LocalizedDescription and installation mode names while
        /// parsing.
        /// </summary>
        private readonly WxlLocalization m_localization;
        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Collections are created before parsing so each parser can append to them; the load
        /// passes UWDBootstrapperDefs.XML_MAX_CHARACTERS and prohibits DTD processing.
        /// </summary>
        public UWDBundleDefinition(IXmlDocumentWrapperProvider xmlDocumentWrapperProvider,
                                   WxlLocalization localization,
                                   string bundleDefXmlFile,
                                   ComponentSelectionMode componentSelectionMode)
        {
            m_localization = localization;
            m_componentSelectionMode = componentSelectionMode;
            SelectableFeatures = new Dictionary<string, ISelectableFeature>();
            InstallationModes = new Dictionary<string, InstallationMode>();
            CustomBurnVariables = new List<CustomBurnVariable>();
            BlockExtensions = new List<string>();
            SupportedArchitectures = new List<string>();

            IXmlDocumentWrapper xmlDocWrapper = xmlDocumentWrapperProvider.GetXmlDocumentWrapper();
            xmlDocWrapper.Load(bundleDefXmlFile, UWDBootstrapperDefs.XML_MAX_CHARACTERS, DtdProcessing.Prohibit);

            ParseMinSupportedOS(xmlDocWrapper);
            ParseSupportedArchitectures(xmlDocWrapper);
            ParseBlockExtensions(xmlDocWrapper);
            ParseCustomBurnVariables(xmlDocWrapper);
            ParseSelectableFeatures(xmlDocWrapper);
            // In any other selection mode, InstallationModes stays an empty dictionary.
            if (m_componentSelectionMode == ComponentSelectionMode.INSTALLATION_MODE)
            {
                ParseInstallationModes(xmlDocWrapper);
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public List<string> BlockExtensions { get; private set; }
        public List<CustomBurnVariable> CustomBurnVariables { get; private set; }
        public Dictionary<string, InstallationMode> InstallationModes { get; private set; }

        /// <summary>
        /// Set by ParseMinSupportedOS or the constructor throws, so a built instance always has a
        /// value.
        /// </summary>
        public Version MinSupportedOsVersion { get; private set; }
        /// <summary>
        /// Holds top-level and grouped features together, keyed by Id.
        /// </summary>
        public Dictionary<string, ISelectableFeature> SelectableFeatures { get; private set; }

        public List<string> SupportedArchitectures { get; private set; }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Appends one entry per InstallationModeFeature child of node into features, tagging each
        /// with arch, which is null for modes without Arch elements.
        /// </summary>
        private void GetFeatures(Dictionary<string, IInstallationModeFeature> features, XmlNode node, string arch)
        {
            // Go over all the mode features
            XmlNodeList installationModeFeatures = node.SelectNodes("InstallationModeFeature");

            // All Arch nodes of a mode share one dictionary, so a feature Id may appear once per
            // mode; a repeat, even under another Arch, makes Dictionary.Add throw
            // ArgumentException.
            foreach (XmlNode featureNode in installationModeFeatures)
            {
                string featureId = featureNode.Attributes["Id"]?.InnerText;

                // A missing Id makes ContainsKey throw ArgumentNullException; an Id not declared
                // under SelectableFeatures throws here.
                if (!SelectableFeatures.ContainsKey(featureId))
                {
                    throw new Exception($"SelectableFeatures doesn't contain the feature \"{featureId}\"");
                }

                ISelectableFeature selectableFeature = SelectableFeatures[featureId] ?? throw new ArgumentNullException("selectableFeature");

                IInstallationModeFeature installationModeFeature;

                //Are we dealing with an Msi Feature?
                if (selectableFeature is SelectableFeatureMsi)
                {
                    // MSI selectable features get the MSI-specific type so the texts of MsiFeature
                    // children can be kept; the HashSet drops repeated names.
                    installationModeFeature = new InstallationModeFeatureMsi();

                    //Get MSI sub-features if available
                    XmlNodeList msiFeatures = featureNode.SelectNodes("MsiFeature");
                    if (msiFeatures != null)
                    {
                        foreach (XmlNode msiFeatureNode in msiFeatures)
                            (installationModeFeature as InstallationModeFeatureMsi).MsiFeatures.Add(msiFeatureNode.InnerText);
                    }
                }
                else
                {
                    installationModeFeature = new InstallationModeFeature();
                }

                // Update installation mode feature info
                installationModeFeature.Id = featureId;
                installationModeFeature.Architecture = arch;
                XmlAttribute optionalAttr = featureNode.Attributes["Optional"];
                if (optionalAttr != null)
                {
                    // bool.Parse accepts "true" or "false" in any case and throws FormatException
                    // on other text; without the attribute the feature is not optional.
                    installationModeFeature.Optional = bool.Parse(optionalAttr.InnerText);
                }
                else
                {
                    installationModeFeature.Optional = false;
                }

                //Add feature to collection
                features.Add(featureId, installationModeFeature);
            }

            // The count covers the whole shared dictionary, so an Arch with no features passes
            // when an earlier Arch added some; only an empty first contribution throws.
            if (features.Count == 0)
            {
                throw new Exception($"There are no features in \"{node}\"");
            }
        }

        private void ParseBlockExtensions(IXmlDocumentWrapper xmlDocWrapper)
        {
            // Optional section; each ExtensionId element's text is appended in document order.
            XmlNode extensionIdsNode = xmlDocWrapper.SelectSingleNode("//UWDBundleDefinition/BlockExtensions");
            if (extensionIdsNode != null)
            {
                XmlNodeList nodes = extensionIdsNode.SelectNodes("ExtensionId");
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        BlockExtensions.Add(node.InnerText);
                    }
                }
            }
        }

        private void ParseCustomBurnVariables(IXmlDocumentWrapper xmlDocWrapper)
        {
            XmlNode burnVariablesNode = xmlDocWrapper.SelectSingleNode("//UWDBundleDefinition/CustomBurnVariables");

            // Optional section; when absent, no custom variables are defined.
            if (burnVariablesNode != null)
            {
                XmlNodeList variablesNodes = burnVariablesNode.SelectNodes("Variable");

                foreach (XmlNode variableNode in variablesNodes)
                {
                    // bool.Parse throws ArgumentNullException when Localization is absent and
                    // FormatException on text other than true or false.
                    CustomBurnVariable variable = new CustomBurnVariable
                    {
                        Name = variableNode.Attributes["Name"]?.InnerText,
                        Value = variableNode.Attributes["Value"]?.InnerText,
                        Localization = bool.Parse(variableNode.Attributes["Localization"]?.InnerText)
                    };

                    CustomBurnVariables.Add(variable);
                }
            }
        }

        private void ParseInstallationModes(IXmlDocumentWrapper xmlDocWrapper)
        {
            // Required in this mode; its Default attribute names the Id of the default mode.
            XmlNode installationModes = xmlDocWrapper.SelectSingleNode("//UWDBundleDefinition/InstallationModes") ?? throw new ArgumentNullException("installationModes");
            string defaultMode = installationModes.Attributes["Default"]?.InnerText;

            // Get all the installation modes
            XmlNodeList modes = installationModes.SelectNodes("InstallationMode");

            foreach (XmlNode modeNode in modes)
            {
                string id = modeNode.Attributes["Id"]?.InnerText;
                string name = modeNode.Attributes["Name"]?.InnerText;
                string localizedName = string.Empty;

                // A mode without a Name gets an empty name instead of a localization lookup.
                if (!string.IsNullOrEmpty(name))
                {
                    localizedName = m_localization.GetString(name);
                }

                Dictionary<string, IInstallationModeFeature> features = new Dictionary<string, IInstallationModeFeature>();

                // With no Arch children the features carry a null Architecture; otherwise each
                // Arch's Name is stamped on the features under it, e.g. Arch Name="x64" gives
                // Architecture "x64".
                XmlNodeList archs = modeNode.SelectNodes("Arch");
                if (archs.Count == 0)
                {
                    // this is a mode which applies for all architectures. Find all the features and add them to the features collection
                    GetFeatures(features, modeNode, null);
                }
                else
                {
                    // this is a mode which applies only for specific architectures. 
                    // Find all the features and add them to the features collection
                    features = new Dictionary<string, IInstallationModeFeature>();
                    foreach (XmlNode arch in archs)
                    {
                        string archName = arch.Attributes["Name"]?.InnerText;
                        GetFeatures(features, arch, archName);
                    }
                }

                // add the current mode to out modes collection
                InstallationMode mode = new InstallationMode
                {
                    Id = id,
                    Name = localizedName,
                    Features = features
                };

                // The mode whose Id equals Default, compared case-sensitively, is marked; e.g.
                // Default="Full" marks mode "Full" and leaves the others false.
                if (mode.Id == defaultMode)
                {
                    mode.Default = true;
                }
                else
                {
                    mode.Default = false;
                }

                // A repeated mode Id throws from Dictionary.Add.
                InstallationModes.Add(id, mode);
            }
        }

        private void ParseMinSupportedOS(IXmlDocumentWrapper xmlDocWrapper)
        {
            XmlNode minSupportedOsVersionXml = xmlDocWrapper.SelectSingleNode("//UWDBundleDefinition/MinSupportedOsVersion") ?? throw new ArgumentNullException("minSupportedOsVersionXml");
            // Version.TryParse needs two to four numeric parts, so "10.0.17763" parses while "10"
            // or "Win10" throws with the offending text.
            if (Version.TryParse(minSupportedOsVersionXml.InnerText, out Version minSupportedOsVersion))
            {
                MinSupportedOsVersion = minSupportedOsVersion;
            }
            else
            {
                throw new Exception($"Illegal MinSupportedOsVersion: {minSupportedOsVersionXml.InnerText}");
            }
        }

        /// <summary>
        /// Builds one feature from a SelectableFeature element; the concrete class comes from the
        /// Type attribute, and INF features also need an Extension attribute of true or false.
        /// </summary>
        private SelectableFeature ParseSelectableFeature(XmlNode featureNode)
        {
            SelectableFeature selectableFeature;

            // Determine the feature type
            string selectableFeatureType = featureNode.Attributes["Type"]?.InnerText;
            SelectableFeatureType sfType = SelectableFeatureType.Unknown;
            // Type must equal an enum name exactly, case included, e.g. "INF" but not "Inf"; no
            // match leaves Unknown, which throws below.
            foreach (SelectableFeatureType t in Enum.GetValues(typeof(SelectableFeatureType)))
            {
                if (string.Compare(selectableFeatureType, Enum.GetName(typeof(SelectableFeatureType), t)) == 0)
                {
                    sfType = t;
                    break;
                }
            }

            //Create a derived class?
            if (sfType == SelectableFeatureType.Unknown)
            {
                throw new Exception($"Invalid selectable feature type: {sfType}");
            }
            else if (sfType == SelectableFeatureType.INF)
            {
                //Is feature an extension?
                if (bool.Parse(featureNode.Attributes["Extension"]?.InnerText))
                    selectableFeature = new SelectableFeatureInfExtension();
                else
                    selectableFeature = new SelectableFeatureInf();

                //Obtain clean install attributes from XML configuration
                SelectableFeatureInf selectableFeatureInf = (selectableFeature as SelectableFeatureInf);
                // Both clean-uninstall attributes are copied as raw text, null when absent, and
                // checked together below: setting only one of them throws.
                if (featureNode.Attributes["CleanUninstallCatPatterns"] == null)
                    selectableFeatureInf.CleanUninstallCatPatterns = null;
                else
                    selectableFeatureInf.CleanUninstallCatPatterns = featureNode.Attributes["CleanUninstallCatPatterns"].InnerText;

                if (featureNode.Attributes["CleanUninstallClassGuids"] == null)
                    selectableFeatureInf.CleanUninstallClassGuids = null;
                else
                    selectableFeatureInf.CleanUninstallClassGuids = featureNode.Attributes["CleanUninstallClassGuids"].InnerText;

                //Sanity check for the two strings above.
                if ((selectableFeatureInf.CleanUninstallCatPatterns == null && selectableFeatureInf.CleanUninstallClassGuids != null)
                    || (selectableFeatureInf.CleanUninstallCatPatterns != null && selectableFeatureInf.CleanUninstallClassGuids == null))
                {
                    throw new Exception("Both clean install values should be set or unset");
                }

            }
            else if (sfType == SelectableFeatureType.MSI)
            {
                selectableFeature = new SelectableFeatureMsi();
            }
            else if (sfType == SelectableFeatureType.EXE)
            {
                selectableFeature = new SelectableFeatureExe();
            }
            else
            {
                // Any other enum member yields a plain SelectableFeature.
                selectableFeature = new SelectableFeature();
            }

            // Fill the selectable feature or a derived class
            selectableFeature.Id = featureNode.Attributes["Id"]?.InnerText;
            // Id, Name, Description and SourcePath must all be present and non-empty; each check
            // below throws ArgumentNullException otherwise.
            selectableFeature.Name = featureNode.Attributes["Name"]?.InnerText;
            selectableFeature.Description = featureNode.Attributes["Description"]?.InnerText;
            selectableFeature.SourcePath = featureNode.Attributes["SourcePath"]?.InnerText;

            // Check for nulls
            if (string.IsNullOrEmpty(selectableFeature.Id))
            {
                throw new ArgumentNullException(selectableFeature.Id);
            }
            if (string.IsNullOrEmpty(selectableFeature.Name))
            {
                throw new ArgumentNullException(selectableFeature.Name);
            }
            if (string.IsNullOrEmpty(selectableFeature.Description))
            {
                throw new ArgumentNullException(selectableFeature.Description);
            }
            if (string.IsNullOrEmpty(selectableFeature.SourcePath))
            {
                throw new ArgumentNullException(selectableFeature.SourcePath);
            }

            // Localize Name and Description
            selectableFeature.LocalizedName = m_localization.GetString(selectableFeature.Name);
            // Name and Description are used as string ids for the localization lookup, so the XML
            // holds ids rather than display text.
            selectableFeature.LocalizedDescription = m_localization.GetString(selectableFeature.Description);

            //Add INF files
            if (selectableFeature is SelectableFeatureInf)
            {
                (selectableFeature as SelectableFeatureInf).Files = new HashSet<string>();
                // Each File element's SourcePath is turned into a relative path, and the set drops
                // duplicate paths.
                foreach (XmlNode fileNode in featureNode.SelectNodes("File"))
                {
                    string file = fileNode.Attributes["SourcePath"]?.InnerText;

                    //Get Extension and Component file paths correct
                    if (selectableFeature is SelectableFeatureInfExtension)
                    {
                        SelectableFeatureInfExtension extension = (selectableFeature as SelectableFeatureInfExtension);
                        // TargetPath is read only inside this loop, so an extension with no File
                        // children keeps a null TargetPath.
                        extension.TargetPath = featureNode.Attributes["TargetPath"]?.InnerText;
                        // Example: TargetPath "Ext" and file "a.inf" give "Ext\a.inf".
                        file = Path.Combine(extension.TargetPath, file);
                    }
                    else
                    {
                        // Non-extension files go under Components and the last segment of the
                        // feature's SourcePath; e.g. SourcePath "drivers\Audio" and file "a.inf"
                        // give "Components\Audio\a.inf".
                        file = Path.Combine("Components", Path.GetFileName(selectableFeature.SourcePath), file);
                    }

                    (selectableFeature as SelectableFeatureInf).Files.Add(file);
                }
            }
            return selectableFeature;
        }

        /// <summary>
        /// Required section: top-level SelectableFeature elements are read first with no group,
        /// then each SelectableFeaturesGroup with its members.
        /// </summary>
        private void ParseSelectableFeatures(IXmlDocumentWrapper xmlDocWrapper)
        {
            // Get all features
            XmlNode selectableFeatures = xmlDocWrapper.SelectSingleNode("//UWDBundleDefinition/SelectableFeatures");

            if (selectableFeatures == null)
            {
                throw new ArgumentNullException("selectableFeatures");
            }

            foreach (XmlNode selectableFeatureNode in selectableFeatures.SelectNodes("SelectableFeature"))
            {
                SelectableFeature selectableFeature = ParseSelectableFeature(selectableFeatureNode);
                selectableFeature.SelectableFeaturesGroup = null;
                //Add it to the features collection
                SelectableFeatures.Add(selectableFeature.Id, selectableFeature);
            }

            // A group needs a non-empty Id, Name and Description; Name and Description are
            // localized like those of features.
            foreach (XmlNode selectableFeatureGroupNode in selectableFeatures.SelectNodes("SelectableFeaturesGroup"))
            {
                SelectableFeaturesGroup selectableFeaturesGroup = new SelectableFeaturesGroup();

                selectableFeaturesGroup.Id = selectableFeatureGroupNode.Attributes["Id"]?.InnerText;
                selectableFeaturesGroup.Name = selectableFeatureGroupNode.Attributes["Name"]?.InnerText;
                selectableFeaturesGroup.Description = selectableFeatureGroupNode.Attributes["Description"]?.InnerText;

                if (string.IsNullOrEmpty(selectableFeaturesGroup.Id))
                {
                    throw new ArgumentNullException(selectableFeaturesGroup.Id);
                }
                if (string.IsNullOrEmpty(selectableFeaturesGroup.Name))
                {
                    throw new ArgumentNullException(selectableFeaturesGroup.Name);
                }
                if (string.IsNullOrEmpty(selectableFeaturesGroup.Description))
                {
                    throw new ArgumentNullException(selectableFeaturesGroup.Description);
                }

                // Localize Name and Description
                selectableFeaturesGroup.LocalizedName = m_localization.GetString(selectableFeaturesGroup.Name);
                selectableFeaturesGroup.LocalizedDescription = m_localization.GetString(selectableFeaturesGroup.Description);

                foreach (XmlNode selectableFeatureNode in selectableFeatureGroupNode.SelectNodes("SelectableFeature"))
                {
                    SelectableFeature selectableFeature = ParseSelectableFeature(selectableFeatureNode);
                    // Grouped features share the dictionary with ungrouped ones, so Ids must be
                    // unique across the whole section; a repeat throws from Dictionary.Add.
                    selectableFeature.SelectableFeaturesGroup = selectableFeaturesGroup;

                    //Add it to the one big list of features, so we are not forced to iterate over the group
                    SelectableFeatures.Add(selectableFeature.Id, selectableFeature);
                }
            }
        }

        private void ParseSupportedArchitectures(IXmlDocumentWrapper xmlDocWrapper)
        {
            XmlNode supportedArchitecturesNode = xmlDocWrapper.SelectSingleNode("//UWDBundleDefinition/SupportedArchitectures");
            // Optional section; each Arch element's text is appended as written, without
            // validation.
            if (supportedArchitecturesNode != null)
            {
                XmlNodeList nodes = supportedArchitecturesNode.SelectNodes("Arch");
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        SupportedArchitectures.Add(node.InnerText);
                    }
                }
            }
        }

        #endregion Private Methods
    }
}
