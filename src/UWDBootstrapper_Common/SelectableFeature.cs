namespace UWDBootstrapper_Common
{
    public class SelectableFeature : ISelectableFeature
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the localized description.
        /// </summary>
        /// <value>
        /// The localized description.
        /// </value>
        public string LocalizedDescription { get; set; }

        /// <summary>
        /// Gets or sets the localized name.
        /// </summary>
        /// <value>
        /// The localized name.
        /// </value>
        public string LocalizedName { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the selectable features group.
        /// </summary>
        /// <value>
        /// The selectable features group.
        /// </value>
        public SelectableFeaturesGroup SelectableFeaturesGroup { get; set; }

        /// <summary>
        /// Gets or sets the source path, used as name for the object in the payload.
        /// </summary>
        /// <value>
        /// The source path.
        /// </value>
        public string SourcePath { get; set; }

        #endregion
    }
}
