/*
 * Resolves localized strings from .wxl string files, with one locale selected at a time.
 * LoadConfiguration reads the WxlLocalization section of a bundle definition XML. It registers the
 * default locale and each listed Locale under its id and fallback aliases, then selects a locale
 * from the argument or the current UI culture. The Locale setter maps a culture name to a
 * registered WxlLocale by exact lowercase key, then by two-letter prefix, then the default,
 * loading its table on first use. GetString redirects through Variables before reading from the
 * selected locale, and the flow properties derive right-to-left settings from the current culture
 * name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace UWDBootstrapper_Common.Localization
{
    public class WxlLocalization
    {
        #region Private Fields

        /// <summary>
        /// Culture name as passed to the Locale setter, with its casing kept, or the default id
        /// after a fallback; null until a locale is chosen.
        /// </summary>
        private string m_currentLcid;
        private WxlLocale m_currentLocale;
        private string m_defaultLcid;
        private WxlLocale m_defaultLocale;
        /// <summary>
        /// Keyed by locale id and by aliases: the two-letter prefix of the first locale with that
        /// prefix, and zh-tw/zh-hk for zh-hant, so several keys can share one WxlLocale instance.
        /// </summary>
        private Dictionary<string, WxlLocale> m_locales;
        /// <summary>
        /// Lowercase culture names and two-letter codes mapped to three-letter uppercase codes,
        /// e.g. "pt-br" to "PTB" and both "pt" and "pt-pt" to "PTG".
        /// </summary>
        private Dictionary<string, string> m_TLAMap;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Every locale field starts null, so lookups depend on LoadConfiguration having run.
        /// </summary>
        public WxlLocalization()
        {
            Variables = new Dictionary<string, string>();
            m_locales = new Dictionary<string, WxlLocale>();
            m_currentLocale = null;
            m_currentLcid = null;
            m_defaultLocale = null;
            m_defaultLcid = null;
            InitializeTLAMap();
        }

        #endregion Public Constructors

        #region Public Properties

        public FlowDirection FlowDirection
        {
            get
            {
                // which languages are right to left?
                // right to left (ar, he) else left to right
                string twoLetterLcid = m_currentLcid?.Substring(0, 2);
                // Only the first two characters are compared, so "ar-SA" and "he-IL" give
                // RightToLeft; with no current id the prefix is null, matches neither, and gives
                // LeftToRight.
                return (string.Compare(twoLetterLcid, "ar") == 0
                        || string.Compare(twoLetterLcid, "he") == 0)
                    ? FlowDirection.RightToLeft
                    : FlowDirection.LeftToRight;
            }
        }

        public string Locale
        {
            get
            {
                return m_currentLcid;
            }
            set
            {
                // Resolution is skipped when a locale is already selected and the same name is set
                // again, so repeated UpdateLocale calls with one culture do no lookup or loading.
                if (m_currentLocale == null
                    || (string.Compare(m_currentLcid, value) != 0))
                {
                    // Lookups use the lowercased name while the stored id keeps the caller's
                    // casing; e.g. "fr-CA" with no "fr-ca" key falls to the "fr" alias and
                    // m_currentLcid stays "fr-CA".
                    string lcid = value.ToLower();
                    if (m_locales.ContainsKey(lcid))
                    {
                        m_currentLcid = value;
                        m_currentLocale = m_locales[lcid];
                    }
                    else
                    {
                        //try taking the first 2 characters of the lcid
                        if (m_locales.ContainsKey(lcid.Substring(0, 2)))
                        {
                            m_currentLcid = value;
                            m_currentLocale = m_locales[lcid.Substring(0, 2)];
                        }
                        else
                        {
                            // A culture with neither an exact nor a prefix match, such as "xx-YY",
                            // selects the default locale and reports the default id instead of the
                            // requested one.
                            m_currentLcid = m_defaultLcid;
                            m_currentLocale = m_defaultLocale;
                        }
                    }

                    // Only the default locale is loaded in LoadConfiguration, so other tables are
                    // loaded here the first time they are selected.
                    if (!m_currentLocale.IsLoaded)
                        m_currentLocale.LoadTable();
                }
            }
        }

        public string LocaleId
        {
            get
            {
                if (m_currentLocale != null)
                {
                    return m_currentLocale.LocaleId;
                }
                return m_defaultLocale.LocaleId;
            }
        }

        public MessageBoxOptions MessageBoxFlow
        {
            get
            {
                // which languages are right to left?
                // right to left (ar, he) else left to right
                string twoLetterLcid = m_currentLcid.Substring(0, 2);
                // Uses the same two-letter test as FlowDirection; right-to-left languages get
                // right alignment plus RTL reading, others get no options (zero).
                return (string.Compare(twoLetterLcid, "ar") == 0 || string.Compare(twoLetterLcid, "he") == 0)
                    ? (MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading) : (MessageBoxOptions)0;
            }
        }

        /// <summary>
        /// Maps a lookup id to another id that GetString resolves instead; the mapped value is
        /// looked up again, so chains of variables are followed.
        /// </summary>
        public Dictionary<string, string> Variables { get; set; }

        #endregion Public Properties

        #region Private Methods

        private void InitializeTLAMap()
        {
            m_TLAMap = new Dictionary<string, string> {
                    { "ar"  , "ARA" },
                    { "zh-hans" , "CHS" },
                    { "zh-cn" , "CHS" },
                    { "zh-hk" , "CHT" },
                    { "zh-tw" , "CHT" },
                    { "zh-hant" , "CHT" },
                    { "cs"  , "CSY" },
                    { "da"  , "DAN" },
                    { "de"  , "DEU" },
                    { "el"  , "ELL" },
                    { "en"  , "ENU" },
                    { "es"  , "ESN" },
                    { "fi"  , "FIN" },
                    { "fr"  , "FRA" },
                    { "he"  , "HEB" },
                    { "hu"  , "HUN" },
                    { "it"  , "ITA" },
                    { "ja"  , "JPN" },
                    { "ko"  , "KOR" },
                    { "nl"  , "NLD" },
                    { "nb"  , "NOR" },
                    { "pl"  , "PLK" },
                    { "pt-br"  , "PTB" },
                    { "pt"  , "PTG" },
                    { "pt-pt"  , "PTG" },
                    { "ru"  , "RUS" },
                    { "sv"  , "SVE" },
                    { "th"  , "THA" },
                    { "tr"  , "TRK" }
            };
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Example: with Variables["Title"] = "IDS_TITLE", GetString("Title") returns the selected
        /// locale's string for "IDS_TITLE".
        /// </summary>
        public string GetString(string sId)
        {
            // We'll look up the key in our Variables. This allows value interpolation
            // in the final string.
            if (!string.IsNullOrEmpty(sId) && Variables.Keys.Contains(sId))
            {
                return GetString(Variables[sId]);
            }

            // Any NullReferenceException, such as from a null current locale, triggers selection
            // from the current UI culture, and the lookup below is retried once without a handler.
            try
            {
                return m_currentLocale.GetString(sId);
            }
            catch (NullReferenceException)
            {
                UpdateLocale(CultureInfo.CurrentUICulture.Name);
            }

            return m_currentLocale.GetString(sId);
        }

        /// <summary>
        /// Builds m_locales from the bundle definition, with .wxl paths taken relative to
        /// resourcesPath, then selects locale, or the current UI culture when it is empty.
        /// </summary>
        public void LoadConfiguration(string bundleDefinitionXml, string resourcesPath, string locale = "")
        {
            XmlDocument bundleDeclaration = new XmlDocument();
            // A null resolver stops the loader from fetching external entities or DTDs referenced
            // by the file.
            bundleDeclaration.XmlResolver = null;
            bundleDeclaration.Load(bundleDefinitionXml);

            //Check Localization Node
            XmlNode wxlLocalizationNode =
                bundleDeclaration.SelectSingleNode("/UWDBundleDefinition/WxlLocalization") ?? throw new ArgumentNullException("wxlLocalizationNode");

            //Check Localization Attributes
            XmlAttribute defaultLcidAttr = wxlLocalizationNode?.Attributes["defaultLangId"];
            if (defaultLcidAttr == null)
            {
                throw new ArgumentNullException("defaultLcidAttr");
            }
            m_defaultLcid = defaultLcidAttr.Value;
            string defaultWxlFile = wxlLocalizationNode?.Attributes["defaultWxlFile"].Value;
            string extendedWxlFile = null;
            XmlAttribute extendedWxlFileAttr = wxlLocalizationNode?.Attributes["defaultExtendedWxlFile"];
            defaultWxlFile = Path.Combine(resourcesPath, defaultWxlFile);
            if (extendedWxlFileAttr != null)
            {
                extendedWxlFile = extendedWxlFileAttr.Value;
                extendedWxlFile = Path.Combine(resourcesPath, extendedWxlFile);
            }
            // A missing default or default extended file throws ApplicationException, so
            // configuration fails rather than running without default strings.
            if (File.Exists(defaultWxlFile))
            {
                m_defaultLocale = new WxlLocale(m_defaultLcid, defaultWxlFile);
                if (!string.IsNullOrEmpty(extendedWxlFile))
                {
                    if (System.IO.File.Exists(extendedWxlFile))
                    {
                        m_defaultLocale.Extend(extendedWxlFile);
                    }
                    else
                    {
                        throw new ApplicationException("Invalid Default Extended Localization Specification");
                    }
                }
                // The default locale is loaded at once and stays the fallback for unmatched
                // cultures in the Locale setter.
                m_defaultLocale.LoadTable();
                m_locales.Add(m_defaultLcid, m_defaultLocale);
            }
            else
            {
                throw new ApplicationException("Invalid Default Localization Specification");
            }

            // Selecting the default before the loop means the final UpdateLocale only re-resolves
            // when the requested culture differs from the default id.
            m_currentLcid = m_defaultLcid;
            m_currentLocale = m_defaultLocale;

            foreach (XmlNode curNode in wxlLocalizationNode.ChildNodes)
            {
                // Element names match in any case; each Locale needs Id and WxlFile attributes and
                // may add ExtendedWxlFile, and a missing file throws ApplicationException.
                if (string.Compare(curNode.Name, "Locale", true) == 0)
                {
                    XmlAttribute lcidAttr = curNode.Attributes["Id"];
                    if (lcidAttr == null)
                    {
                        throw new ArgumentNullException("lcidAttr");
                    }
                    XmlAttribute wxlFileAttr = curNode.Attributes["WxlFile"];
                    if (wxlFileAttr == null)
                    {
                        throw new ArgumentNullException("wxlFileAttr");
                    }
                    string lcid = lcidAttr.Value;
                    string wxlFile = wxlFileAttr.Value;
                    string extendedWxl = null;
                    XmlAttribute extendedWxlAttr = curNode.Attributes["ExtendedWxlFile"];
                    wxlFile = Path.Combine(resourcesPath, wxlFile);
                    if (extendedWxlAttr != null)
                    {
                        extendedWxl = extendedWxlAttr.Value;
                        extendedWxl = Path.Combine(resourcesPath, extendedWxl);
                    }
                    if (System.IO.File.Exists(wxlFile))
                    {
                        WxlLocale wxlLocale = new WxlLocale(lcid, wxlFile);

                        if (!string.IsNullOrEmpty(extendedWxl))
                        {
                            if (System.IO.File.Exists(extendedWxl))
                            {
                                wxlLocale.Extend(extendedWxl);
                            }
                            else
                            {
                                throw new ApplicationException("Invalid Extended Localization Specification");
                            }
                        }


                        // Dictionary.Add throws on a duplicate key, so a Locale id repeating the
                        // default id or another Locale id aborts loading.
                        m_locales.Add(lcid, wxlLocale);

                        if (string.Compare(lcid.ToLower(), "zh-hant") == 0)
                        {
                            m_locales.Add("zh-tw", wxlLocale);
                            m_locales.Add("zh-hk", wxlLocale);
                        }
                        // The first locale with a given prefix claims it: listing "pt-BR" before
                        // "pt-PT" makes "pt" resolve to the pt-BR table.
                        string twoLetterLcid = lcid.Substring(0, 2);
                        if (!m_locales.ContainsKey(twoLetterLcid))
                        {
                            m_locales.Add(twoLetterLcid, wxlLocale);
                        }
                    }
                    else
                    {
                        throw new ApplicationException("Invalid Localization Specification");
                    }
                }
            }

            if (string.IsNullOrEmpty(locale))
                UpdateLocale(CultureInfo.CurrentUICulture.Name);
            else
                UpdateLocale(locale);
        }

        public void UpdateLocale(string cultureName)
        {
            Locale = cultureName;
        }

        #endregion Public Methods
    }
}
