/*
 * Parses small UWDBundleDefinition documents written into the test folder, each assembled by Parse
 * from feature and installation-mode fragments together with an en-us string table, so localized
 * names can be checked. The tests cover several areas: the values read from the head of the
 * definition, the class chosen for each feature type, the paths of INF files, and installation
 * modes with their architectures and MSI features. They also check the input the parser refuses:
 * an empty required attribute, half of a clean-uninstall pair, an unknown type, a mode feature
 * that doesn't exist and a version that is not a number. Multi-selection mode is checked to read
 * no installation modes.
 */
using CommonUtils.OsFiles.XmlDocumentWrapper;
using System;
using System.Collections.Generic;
using System.IO;
using UWDBootstrapper_Common.Localization;
using Xunit;

namespace UWDBootstrapper_Common.Tests
{
    public class UWDBundleDefinitionTests : TestFolder
    {
        #region Private Fields

        /// <summary>
        /// Default head fragment; a test that passes its own head loses it unless it adds it again,
        /// as ParsesTheDefinitionWithLocalizedNames does.
        /// </summary>
        private const string MinOs = "<MinSupportedOsVersion>10.0.17763</MinSupportedOsVersion>";
        /// <summary>
        /// Default modes fragment: it names only Driver, so every test whose features include
        /// Driver gets a mode that resolves.
        /// </summary>
        private const string Typical = "<InstallationMode Id='Typical' Name='TypicalName'><InstallationModeFeature Id='Driver'/></InstallationMode>";
        /// <summary>
        /// With Extension='false' the file is expected under Components and the feature id, as the
        /// INF path test shows.
        /// </summary>
        private static readonly string Driver = Feature("Driver", "INF", "Extension='false'", "<File SourcePath='driver.inf'/>");
        private static readonly string Panel = Feature("Panel", "MSI");

        #endregion Private Fields

        #region Private Methods

        /// <summary>
        /// Every feature gets Name, Description and SourcePath derived from its id, e.g.
        /// Feature("Panel", "MSI") gives Name='PanelName' Description='PanelDescription'
        /// SourcePath='Panel'; only DriverName has a string in the table written by Parse, and
        /// extra attributes follow the fixed ones while children go inside the element.
        /// </summary>
        private static string Feature(string id, string type, string attributes = "", string children = "")
        {
            return $"<SelectableFeature Id='{id}' Type='{type}' Name='{id}Name' Description='{id}Description' SourcePath='{id}' {attributes}>{children}</SelectableFeature>";
        }

        /// <summary>
        /// Localization must be loaded before the definition is built because the constructor takes
        /// the loaded WxlLocalization; both files are rewritten on each call under fixed names,
        /// which is harmless since each test has its own folder.
        /// </summary>
        private UWDBundleDefinition Parse(string features, string modes = Typical, ComponentSelectionMode selectionMode = ComponentSelectionMode.INSTALLATION_MODE, string head = MinOs)
        {
            Write("en-us.wxl", Wxl("<String Id='DriverName'>Display driver</String><String Id='ToolsName'>Tools</String><String Id='TypicalName'>Typical setup</String>"));
            // The head goes before SelectableFeatures, and the InstallationModes element always
            // names Typical as its default.
            string definition = Write("definition.xml", "<UWDBundleDefinition><WxlLocalization defaultLangId='en-us' defaultWxlFile='en-us.wxl'/>"
                + $"{head}<SelectableFeatures>{features}</SelectableFeatures><InstallationModes Default='Typical'>{modes}</InstallationModes></UWDBundleDefinition>");
            WxlLocalization localization = new WxlLocalization();
            localization.LoadConfiguration(definition, Folder, "en-us");
            return new UWDBundleDefinition(new XmlDocumentWrapperProvider(), localization, definition, selectionMode);
        }

        #endregion Private Methods

        #region Public Methods

        [Fact]
        public void ParsesTheDefinitionWithLocalizedNames()
        {
            // Panel sits inside the Tools group and Driver outside any group, and the mode marks
            // Panel as optional.
            UWDBundleDefinition definition = Parse(
                Driver + $"<SelectableFeaturesGroup Id='Tools' Name='ToolsName' Description='ToolsDescription'>{Panel}</SelectableFeaturesGroup>",
                "<InstallationMode Id='Typical' Name='TypicalName'><InstallationModeFeature Id='Driver'/><InstallationModeFeature Id='Panel' Optional='true'/></InstallationMode>",
                head: MinOs + "<SupportedArchitectures><Arch>x64</Arch></SupportedArchitectures><BlockExtensions><ExtensionId>oem-block</ExtensionId></BlockExtensions>"
                    + "<CustomBurnVariables><Variable Name='Vendor' Value='VendorName' Localization='true'/></CustomBurnVariables>");

            // "10.0.17763" gives a three-part Version whose Revision is -1, the same as new
            // Version(10, 0, 17763), so the two compare equal.
            Assert.Equal(new Version(10, 0, 17763), definition.MinSupportedOsVersion);
            Assert.Equal(new[] { "x64" }, definition.SupportedArchitectures);
            Assert.Equal(new[] { "oem-block" }, definition.BlockExtensions);
            CustomBurnVariable variable = Assert.Single(definition.CustomBurnVariables);
            Assert.Equal(("Vendor", "VendorName", true), (variable.Name, variable.Value, variable.Localization));

            SelectableFeatureInf driver = Assert.IsType<SelectableFeatureInf>(definition.SelectableFeatures["Driver"]);
            // The Name attribute holds the string id DriverName, which the en-us table turns into
            // "Display driver".
            Assert.Equal("Display driver", driver.LocalizedName);
            Assert.Null(driver.SelectableFeaturesGroup);
            Assert.IsType<SelectableFeatureMsi>(definition.SelectableFeatures["Panel"]);
            // A grouped feature is still found by its own id in the flat SelectableFeatures
            // dictionary, and its group's name is localized from ToolsName to "Tools".
            Assert.Equal("Tools", definition.SelectableFeatures["Panel"].SelectableFeaturesGroup.LocalizedName);

            InstallationMode typical = Assert.Single(definition.InstallationModes.Values);
            // The name is localized from TypicalName, and Default is true because the mode's Id
            // matches the Default attribute of InstallationModes.
            Assert.Equal(("Typical setup", true), (typical.Name, typical.Default));
            // Assert.Equal compares sequences in order, so the keys must enumerate as Driver then
            // Panel, the order of the mode's features in the document.
            Assert.Equal(new[] { "Driver", "Panel" }, typical.Features.Keys);
            // A mode feature with no Optional attribute is expected to be required.
            Assert.False(typical.Features["Driver"].Optional);
            Assert.True(typical.Features["Panel"].Optional);
        }

        [Fact]
        public void InfFilesLieUnderComponentsAndAnExtensionsUnderItsTargetPath()
        {
            // The extension is an INF feature with Extension='true' and TargetPath='Extensions'.
            UWDBundleDefinition definition = Parse(Driver + Feature("Extension", "INF", "Extension='true' TargetPath='Extensions'", "<File SourcePath='extension.inf'/>"));
            // A plain INF file gets the relative path Components, feature id, file name;
            // Path.Combine keeps the expected value right for the platform's separator.
            Assert.Equal(Path.Combine("Components", "Driver", "driver.inf"), Assert.Single(((SelectableFeatureInf)definition.SelectableFeatures["Driver"]).Files));
            SelectableFeatureInfExtension extension = Assert.IsType<SelectableFeatureInfExtension>(definition.SelectableFeatures["Extension"]);
            // An extension's file goes under its TargetPath instead, with neither Components nor
            // the feature id.
            Assert.Equal(Path.Combine("Extensions", "extension.inf"), Assert.Single(extension.Files));
        }

        [Theory]
        [InlineData("Name='' Description='d' SourcePath='s'")]
        [InlineData("Name='n' Description='' SourcePath='s'")]
        [InlineData("Name='n' Description='d' SourcePath=''")]
        public void AFeatureWithoutNameDescriptionOrSourcePathIsRefused(string attributes)
        {
            // The element is written here instead of through Feature so each case can leave
            // exactly one of the three attributes empty; an empty value is refused like a missing
            // one.
            Assert.Throws<ArgumentNullException>(() => Parse($"<SelectableFeature Id='Panel' Type='MSI' {attributes}/>"));
        }

        [Theory]
        [InlineData("CleanUninstallCatPatterns='oem.*'")]
        [InlineData("CleanUninstallClassGuids='{4d36e968-e325-11ce-bfc1-08002be10318}'")]
        public void AnInfWithOnlyOneCleanUninstallValueIsRefused(string attribute)
        {
            // Assert.Throws matches the exact type, so when only one of CleanUninstallCatPatterns
            // and CleanUninstallClassGuids is given the parser must throw plain Exception, not a
            // subclass.
            Assert.Throws<Exception>(() => Parse(Feature("Driver", "INF", "Extension='false' " + attribute)));
        }

        [Fact]
        public void AnUnknownFeatureTypeIsRefused()
        {
            // "DLL" is neither INF nor MSI.
            Assert.Throws<Exception>(() => Parse(Feature("Driver", "DLL")));
        }

        [Fact]
        public void AModeNamingAMissingFeatureIsRefused()
        {
            // The mode names Panel, which is not among the features; a mode without a Name still
            // parses, as ModeFeaturesTakeTheirArchAndMsiFeatures shows, so the refusal comes from
            // the missing feature.
            Assert.Throws<Exception>(() => Parse(Driver, "<InstallationMode Id='Typical'><InstallationModeFeature Id='Panel'/></InstallationMode>"));
        }

        [Fact]
        public void ModeFeaturesTakeTheirArchAndMsiFeatures()
        {
            // Each mode feature sits in an Arch element whose Name becomes its architecture, and
            // Panel lists two MSI features.
            UWDBundleDefinition definition = Parse(Driver + Panel, "<InstallationMode Id='Typical'><Arch Name='x64'><InstallationModeFeature Id='Driver'/></Arch>"
                + "<Arch Name='arm64'><InstallationModeFeature Id='Panel'><MsiFeature>Core</MsiFeature><MsiFeature>Help</MsiFeature></InstallationModeFeature></Arch></InstallationMode>");
            // The features of both Arch elements end up in one dictionary keyed by feature id.
            Dictionary<string, IInstallationModeFeature> features = definition.InstallationModes["Typical"].Features;
            Assert.Equal("x64", features["Driver"].Architecture);
            InstallationModeFeatureMsi panel = Assert.IsType<InstallationModeFeatureMsi>(features["Panel"]);
            Assert.Equal("arm64", panel.Architecture);
            // SetEquals ignores order, so only the set of Core and Help is checked.
            Assert.True(panel.MsiFeatures.SetEquals(new[] { "Core", "Help" }));
        }

        [Fact]
        public void MultiSelectionParsesNoInstallationModes()
        {
            // The Typical mode is still written by Parse, yet with MULTI_SELECTION the dictionary
            // stays empty.
            Assert.Empty(Parse(Driver, selectionMode: ComponentSelectionMode.MULTI_SELECTION).InstallationModes);
        }

        [Fact]
        public void ABadMinSupportedOsVersionIsRefused()
        {
            // A value that is not a dotted number must be refused with exactly Exception, since
            // Assert.Throws matches the exact type.
            Assert.Throws<Exception>(() => Parse(Driver, head: "<MinSupportedOsVersion>ten</MinSupportedOsVersion>"));
        }

        #endregion Public Methods
    }
}
