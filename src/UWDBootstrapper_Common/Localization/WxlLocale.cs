/*
 * Keeps a locale's string table and loads it on first lookup: GetString calls LoadTable while
 * IsLoaded is false, which reads the base WXL file and then each path queued by Extend, in queue
 * order.
 */
using System.Collections.Generic;

namespace UWDBootstrapper_Common.Localization
{
    public class WxlLocale
    {
        #region Private Fields

        private Queue<string> Extensions;

        #endregion Private Fields

        #region Public Constructors

        public WxlLocale(string localeId, string wxlFile)
        {
            LocaleId = localeId;
            FilePath = wxlFile;
            IsLoaded = false;
            StringTable = new WxlStringTable(localeId);
            Extensions = new Queue<string>();
        }

        #endregion Public Constructors

        #region Public Properties

        public string FilePath { get; private set; }

        public bool IsLoaded { get; private set; }

        public string LocaleId { get; private set; }

        public WxlStringTable StringTable { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Paths queued after the table has loaded are read only if LoadTable is called again,
        /// since GetString no longer loads.
        /// </summary>
        public void Extend(string wxlFileExtended)
        {
            Extensions.Enqueue(wxlFileExtended);
        }

        public string GetString(string sId)
        {
            if (!IsLoaded)
            {
                LoadTable();
            }
            return StringTable.GetString(sId);
        }

        public void InitErrorMessageMap()
        {
        }

        public void LoadTable()
        {
            StringTable.LoadXmlFile(FilePath);
            // Dequeuing empties the queue, so a repeated LoadTable reads the base file but no
            // earlier extensions.
            while (Extensions.Count > 0)
            {
                string extendedFile = Extensions.Dequeue();
                StringTable.LoadXmlFile(extendedFile);
            }
            IsLoaded = true;
        }

        #endregion Public Methods
    }
}
