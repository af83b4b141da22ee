using System.Collections.Generic;

namespace UWDBootstrapper_Common
{
    public class SelectableFeatureInf : SelectableFeature
    {
        /// <summary>
        /// Gets or sets the clean uninstall cat patterns.
        /// </summary>
        /// <value>
        /// Comma seperated list of regular expressions used to match INF's '.CAT'
        /// file name, which should be uninstalled from the driver store.
        /// </value>
        public string CleanUninstallCatPatterns { get; set; }

        /// <summary>
        /// Gets or sets the clean uninstall class guids.
        /// </summary>
        /// <value>
        /// Comma seperated list of class guids used to match INF's 'ClassGuid'
        /// field, which should be uninstalled from the driver store.
        /// </value>
        public string CleanUninstallClassGuids { get; set; }

        /// <summary>
        /// Gets or sets the files.
        /// </summary>
        /// <value>
        /// The files.
        /// </value>
        public HashSet<string> Files { get; set; }
    }
}
