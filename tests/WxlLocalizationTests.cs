/*
 * Tests how WxlLocalization chooses a locale and looks up strings, and how WxlStringTable merges
 * .wxl files. Every definition has an en-us default table extended by a second file that overrides
 * Title, plus optional locales whose only string Title is the locale id, so the value of Title
 * shows which table was picked. The tests cover the fallback from the requested locale,
 * right-to-left flow, lookup through Variables, override rules, ampersand conversion, and
 * ApplicationException for any missing wxl file.
 */
using System;
using System.Windows.Forms;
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
                // Each locale's element points at its own file, written just above under the same
                // id.
                locales += $"<Locale Id='{id}' WxlFile='{id}.wxl'/>";
            }
            // The fragment ends with '>' because LoadDefinition writes the WxlLocalization opening
            // tag without closing it, so the Locale elements become its children.
            return LoadDefinition($"defaultLangId='en-us' defaultWxlFile='en-us.wxl' defaultExtendedWxlFile='en-us.ext.wxl'>{locales}", locale);
        }

        /// <summary>
        /// The fragment passed in must hold the attributes, the '&gt;' ending the opening tag and
        /// any children, since only the closing tag is added here; the two en-us files are
        /// rewritten on every call.
        /// </summary>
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
            // Title comes from the extended file, overriding "Setup" from the default one, while
            // Product, absent from the extension, still comes from the default file.
            Assert.Equal("Driver setup", localization.GetString("Title"));
            Assert.Equal("Display driver", localization.GetString("Product"));

            // Switching to de-de swaps in that locale's table, whose Title is its own id.
            localization.UpdateLocale("de-de");
            Assert.Equal("de-de", localization.GetString("Title"));
        }

        [Theory]
        [InlineData("de-ch", "de-ch")]
        [InlineData("de-AT", "de-de")]
        [InlineData("zh-TW", "zh-hant")]
        [InlineData("zh-hk", "zh-hant")]
        [InlineData("fr-fr", "en-us")]
        public void LocalePicksTheExactIdElseItsTwoLettersOrZhHantAliasElseTheDefault(string requested, string picked)
        {
            // de-ch matches exactly; de-AT has no exact match, so its two letters "de" pick de-de,
            // the first de locale listed; zh-TW and zh-hk both map to zh-hant; fr-fr finds nothing
            // and falls back to the default en-us.
            Assert.Equal(picked, Load(requested, "de-de", "de-ch", "zh-hans", "zh-hant").LocaleId);
        }

        [Theory]
        [InlineData("he-il", true)]
        [InlineData("ar-sa", true)]
        [InlineData("en-us", false)]
        public void FlowIsRightToLeftForHebrewAndArabic(string locale, bool rightToLeft)
        {
            WxlLocalization localization = Load(locale, "he-il", "ar-sa");
            // Only he-il and ar-sa are expected to flow right to left; en-us is the default
            // locale.
            Assert.Equal(rightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight, localization.FlowDirection);
            // Right-to-left sets both RightAlign and RtlReading, and left-to-right sets no options
            // at all.
            Assert.Equal(rightToLeft ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading : (MessageBoxOptions)0, localization.MessageBoxFlow);
        }

        [Fact]
        public void GetStringFollowsVariablesAndGivesNullForAStringTheLocaleLacks()
        {
            WxlLocalization localization = Load("de-de", "de-de");
            // Heading maps to the string id Title, so the lookup is expected to resolve through it
            // to the de-de Title.
            localization.Variables["Heading"] = "Title";
            Assert.Equal("de-de", localization.GetString("Heading"));
            // The de-de table has no Product, and the lookup gives null rather than falling back
            // to the en-us text.
            Assert.Null(localization.GetString("Product"));
        }

        [Fact]
        public void LaterFileOverridesAStringUnlessTheFirstMarkedItNotOverridable()
        {
            WxlStringTable table = new WxlStringTable();
            // B is marked Overridable='no' in the first file.
            table.LoadXmlFile(Write("first.wxl", Wxl("<String Id='A'>first A</String><String Id='B' Overridable='no'>first B</String>")));
            table.LoadXmlFile(Write("second.wxl", Wxl("<String Id='A'>second A</String><String Id='B'>second B</String><String Id='C'>second C</String>")));
            // Setting B directly doesn't replace it either: B keeps "first B" after both the
            // second file and SetString, while A is overridden and C, new in the second file, is
            // added.
            table.SetString("B", "set B");
            Assert.Equal("second A", table.GetString("A"));
            Assert.Equal("first B", table.GetString("B"));
            Assert.Equal("second C", table.GetString("C"));
        }

        [Fact]
        public void AmpersandInAValueBecomesAnUnderscore()
        {
            WxlStringTable table = new WxlStringTable();
            table.LoadXmlFile(Write("table.wxl", Wxl("<String Id='Install'>&amp;Install</String>")));
            // The XML parser turns &amp; into '&', and the table turns that into '_', so
            // "&Install" becomes "_Install".
            Assert.Equal("_Install", table.GetString("Install"));
        }

        [Theory]
        [InlineData("defaultLangId='en-us' defaultWxlFile='missing.wxl'>")]
        [InlineData("defaultLangId='en-us' defaultWxlFile='en-us.wxl' defaultExtendedWxlFile='missing.wxl'>")]
        [InlineData("defaultLangId='en-us' defaultWxlFile='en-us.wxl'><Locale Id='de-de' WxlFile='missing.wxl'/>")]
        public void LoadConfigurationThrowsForAMissingWxlFile(string localizationNode)
        {
            // Each case names one missing file: the default, the extended default or a locale's
            // file. The locale case throws even though en-us is requested, so a locale's file is
            // loaded during LoadConfiguration whichever locale is chosen.
            Assert.Throws<ApplicationException>(() => LoadDefinition(localizationNode, "en-us"));
        }

        #endregion Public Methods
    }
}
