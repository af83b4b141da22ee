using UWDBootstrapper_Common.Localization;
using Xunit;

namespace UWDBootstrapper_Common.Tests
{
    public class WxlLocalizationTests : TestFolder
    {
        #region Private Methods

        /// <summary>
        /// Loads a definition whose default en-us table is extended, with one more locale for each id, whose Title is that id.
        /// </summary>
        private WxlLocalization Load(string locale, params string[] localeIds)
        {
            string locales = "";
            foreach (string id in localeIds)
            {
                Write(id + ".wxl", Wxl($"<String Id='Title'>{id}</String>"));
                locales += $"<Locale Id='{id}' WxlFile='{id}.wxl'/>";
            }
            return LoadDefinition($"defaultLangId='en-us' defaultWxlFile='en-us.wxl' defaultExtendedWxlFile='en-us.ext.wxl'>{locales}", locale);
        }

        private WxlLocalization LoadDefinition(string localizationNode, string locale)
        {
            Write("en-us.wxl", Wxl("<String Id='Title'>Setup</String><String Id='Product'>Display driver</String>"));
            Write("en-us.ext.wxl", Wxl("<String Id='Title'>Driver setup</String>"));
            string definition = Write("definition.xml", $"<UWDBundleDefinition><WxlLocalization {localizationNode}</WxlLocalization></UWDBundleDefinition>");
            WxlLocalization localization = new WxlLocalization();
            localization.LoadConfiguration(definition, Folder, locale);
            return localization;
        }

        #endregion Private Methods

        #region Public Methods

        [Fact]
        public void LoadConfigurationGivesTheStringsOfTheChosenLocale()
        {
            WxlLocalization localization = Load("en-us", "de-de");
            Assert.Equal("Driver setup", localization.GetString("Title"));
            Assert.Equal("Display driver", localization.GetString("Product"));

            localization.UpdateLocale("de-de");
            Assert.Equal("de-de", localization.GetString("Title"));
        }

        #endregion Public Methods
    }
}
