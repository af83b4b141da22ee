using System.Collections.Generic;

namespace UWDBootstrapper_Common
{
    public class InstallationMode
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the value indicating whether this instance is the default
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is the default; otherwise, <c>false</c>.
        /// </value>
        public bool Default { get; set; }

        /// <summary>
        /// Gets or sets the features.
        /// </summary>
        /// <value>
        /// The features.
        /// </value>
        public Dictionary<string, IInstallationModeFeature> Features { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        #endregion
    }
}
