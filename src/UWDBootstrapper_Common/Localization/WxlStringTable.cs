/*
 * Holds one locale's strings as id-to-value pairs, filled from XML whose WixLocalization root has
 * String elements with an Id and text. Each id also has an overridable flag, true unless set
 * otherwise, which decides whether a later AddString or SetString for an existing id replaces its
 * value. Loading more XML into the same table therefore replaces only strings that allow it.
 * LoadXmlFile reads a file and hands its text to LoadXml, which also takes the Culture and
 * CodePage attributes from the root.
 */
using CommonUtils.OsDebugLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace UWDBootstrapper_Common.Localization
{
    public class WxlStringTable
    {
        #region Private Fields

        /// <summary>
        /// Values keyed by string id; GetString returns null for an id not present.
        /// </summary>
        private Dictionary<string, string> m_localStrings;
        /// <summary>
        /// Explicit overridable flags; an id with no entry here counts as overridable.
        /// </summary>
        private Dictionary<string, bool> m_overridable;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Culture and Codepage start as given, empty by default, and are replaced when the loaded
        /// XML root carries those attributes.
        /// </summary>
        public WxlStringTable(string sCulture = "", string sCodepage = "")
        {
            Culture = sCulture;
            Codepage = sCodepage;
            m_localStrings = new Dictionary<string, string>();
            m_overridable = new Dictionary<string, bool>();
        }

        #endregion Public Constructors

        #region Public Properties

        public string Codepage { get; private set; }

        public string Culture { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// The first add for an id always stores; later adds replace the value only when the id is
        /// overridable and are otherwise ignored, e.g. after "Title" = "A" marked not overridable,
        /// adding "Title" = "B" keeps "A".
        /// </summary>
        public void AddString(string sId, string sValue)
        {
            if (m_localStrings.ContainsKey(sId)) // override an existing key
            {
                if (IsOverridable(sId)) //if overridable then we should override it!
                {
                    m_localStrings[sId] = sValue;
                }
                return;
            }
            m_localStrings.Add(sId, sValue);
        }

        public string GetString(string sId)
        {
            if (m_localStrings.ContainsKey(sId))
            {
                return m_localStrings[sId];
            }

            return null;
        }

        public bool IsOverridable(string sId)
        {
            bool isOverridable = true;
            if (m_overridable.ContainsKey(sId))
            {
                isOverridable = m_overridable[sId];
            }
            return isOverridable;
        }

        public void LoadXml(string xmlStr)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The resolver is cleared so external references in the XML are not resolved.
            doc.LoadXml(xmlStr);

            foreach (XmlNode nodeParent in doc.ChildNodes)
            {
                // Only a root named WixLocalization, in any case, is read; other top-level nodes
                // are skipped.
                if (string.Compare(nodeParent.Name, "WixLocalization", true) == 0)
                {
                    //Get Attributes
                    if (nodeParent.Attributes == null) { throw new ArgumentNullException("Attributes"); }
                    foreach (XmlAttribute attr in nodeParent.Attributes)
                    {
                        if (string.Compare(attr.Name, "Culture") == 0)
                        {
                            Culture = attr.Value;
                        }
                        else if (string.Compare(attr.Name, "CodePage", true) == 0)
                        {
                            Codepage = attr.Value;
                        }
                    }
                    //Get Strings
                    foreach (XmlNode curNode in nodeParent.ChildNodes)
                    {
                        if (string.Compare(curNode.Name, "String", true) == 0)
                        {
                            XmlAttribute idAttr = curNode.Attributes["Id"] ?? throw new ArgumentNullException("idAttr");
                            string sId = idAttr.Value;
                            string val = curNode.InnerText ?? throw new ArgumentNullException("val");
                            // Every '&' is stored as '_', e.g. "&Next" becomes "_Next".
                            val = val.Replace('&', '_');
                            // The string is added before its Overridable flag is recorded, so the
                            // flag governs later loads of the same id, not whether this value
                            // replaces an earlier one.
                            AddString(sId, val);

                            XmlAttribute overridableAttr = curNode.Attributes["Overridable"];
                            if (overridableAttr != null)
                            {
                                // Accepted values are true/yes/1 and false/no/0, the words in any
                                // case; any other text leaves the flag true.
                                bool overridable = true;
                                string overridableVal = overridableAttr.Value;
                                if (string.Compare(overridableVal, "true", true) == 0 ||
                                    string.Compare(overridableVal, "yes", true) == 0 ||
                                    string.Compare(overridableVal, "1") == 0)
                                {
                                    overridable = true;
                                }
                                else if (string.Compare(overridableVal, "false", true) == 0 ||
                                    string.Compare(overridableVal, "no", true) == 0 ||
                                    string.Compare(overridableVal, "0") == 0)
                                {
                                    overridable = false;
                                }
                                SetOverrideState(sId, overridable);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any failure while reading or parsing is logged at Error level and not rethrown, so the
        /// table keeps whatever strings were added before the failure.
        /// </summary>
        public void LoadXmlFile(string Path)
        {
            StreamReader objReader = null;
            try
            {
                objReader = new StreamReader(Path);
                string content = objReader.ReadToEnd();
                LoadXml(content);
                objReader.Close();
            }
            catch (Exception e)
            {
                Logger.Instance.Log(LogLevel.Error, e.Message);
            }
            finally
            {
                objReader?.Dispose();
            }
        }

        /// <summary>
        /// Creates or replaces the flag for sId; it can be set before the string itself exists.
        /// </summary>
        public void SetOverrideState(string sId, bool overridable)
        {
            if (m_overridable.ContainsKey(sId))
            {
                m_overridable[sId] = overridable;
            }
            else
            {
                m_overridable.Add(sId, overridable);
            }
        }

        /// <summary>
        /// Follows the same rules as AddString: an existing id that is not overridable keeps its
        /// value.
        /// </summary>
        public void SetString(string sId, string sValue)
        {
            if (m_localStrings.ContainsKey(sId))
            {
                if (IsOverridable(sId))
                {
                    m_localStrings[sId] = sValue;
                }
                return;
            }
            m_localStrings.Add(sId, sValue);
        }

        #endregion Public Methods
    }
}
