namespace UWDBootstrapper_Common.InstalledPackages
{
    public class InstalledInf
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the published.
        /// </summary>
        /// <value>
        /// The name of the published.
        /// </value>
        public string PublishedName { get; set; }

        #endregion Public Properties
    }
}
