using System.Collections.Generic;

namespace UWDBootstrapper_Common
{
    public class InstallationModeFeatureMsi : InstallationModeFeature
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationModeFeatureMsi"/> class.
        /// </summary>
        public InstallationModeFeatureMsi()
        {
            MsiFeatures = new HashSet<string>();
        }

        /// <summary>
        /// Gets or sets the MSI features.
        /// </summary>
        /// <value>
        /// The MSI features.
        /// </value>
        public HashSet<string> MsiFeatures { get; set; }
    }
}
