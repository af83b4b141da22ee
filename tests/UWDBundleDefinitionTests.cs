using CommonUtils.OsFiles.XmlDocumentWrapper;
using System;
using UWDBootstrapper_Common.Localization;
using Xunit;

namespace UWDBootstrapper_Common.Tests
{
    public class UWDBundleDefinitionTests : TestFolder
    {
        #region Private Fields

        private const string MinOs = "<MinSupportedOsVersion>10.0.17763</MinSupportedOsVersion>";
        private const string Typical = "<InstallationMode Id='Typical' Name='TypicalName'><InstallationModeFeature Id='Driver'/></InstallationMode>";
        private static readonly string Driver = Feature("Driver", "INF", "Extension='false'", "<File SourcePath='driver.inf'/>");
        private static readonly string Panel = Feature("Panel", "MSI");

        #endregion Private Fields

        #region Private Methods

        private static string Feature(string id, string type, string attributes = "", string children = "")
        {
            return $"<SelectableFeature Id='{id}' Type='{type}' Name='{id}Name' Description='{id}Description' SourcePath='{id}' {attributes}>{children}</SelectableFeature>";
        }

        private UWDBundleDefinition Parse(string features, string modes = Typical, ComponentSelectionMode selectionMode = ComponentSelectionMode.INSTALLATION_MODE, string head = MinOs)
        {
            Write("en-us.wxl", Wxl("<String Id='DriverName'>Display driver</String><String Id='ToolsName'>Tools</String><String Id='TypicalName'>Typical setup</String>"));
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
            UWDBundleDefinition definition = Parse(
                Driver + $"<SelectableFeaturesGroup Id='Tools' Name='ToolsName' Description='ToolsDescription'>{Panel}</SelectableFeaturesGroup>",
                "<InstallationMode Id='Typical' Name='TypicalName'><InstallationModeFeature Id='Driver'/><InstallationModeFeature Id='Panel' Optional='true'/></InstallationMode>",
                head: MinOs + "<SupportedArchitectures><Arch>x64</Arch></SupportedArchitectures><BlockExtensions><ExtensionId>oem-block</ExtensionId></BlockExtensions>"
                    + "<CustomBurnVariables><Variable Name='Vendor' Value='VendorName' Localization='true'/></CustomBurnVariables>");

            Assert.Equal(new Version(10, 0, 17763), definition.MinSupportedOsVersion);
            Assert.Equal(new[] { "x64" }, definition.SupportedArchitectures);
            Assert.Equal(new[] { "oem-block" }, definition.BlockExtensions);
            CustomBurnVariable variable = Assert.Single(definition.CustomBurnVariables);
            Assert.Equal(("Vendor", "VendorName", true), (variable.Name, variable.Value, variable.Localization));

            SelectableFeatureInf driver = Assert.IsType<SelectableFeatureInf>(definition.SelectableFeatures["Driver"]);
            Assert.Equal("Display driver", driver.LocalizedName);
            Assert.Null(driver.SelectableFeaturesGroup);
            Assert.IsType<SelectableFeatureMsi>(definition.SelectableFeatures["Panel"]);
            Assert.Equal("Tools", definition.SelectableFeatures["Panel"].SelectableFeaturesGroup.LocalizedName);

            InstallationMode typical = Assert.Single(definition.InstallationModes.Values);
            Assert.Equal(("Typical setup", true), (typical.Name, typical.Default));
            Assert.Equal(new[] { "Driver", "Panel" }, typical.Features.Keys);
            Assert.False(typical.Features["Driver"].Optional);
            Assert.True(typical.Features["Panel"].Optional);
        }

        #endregion Public Methods
    }
}
