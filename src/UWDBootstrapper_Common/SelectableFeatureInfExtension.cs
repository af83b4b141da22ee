namespace UWDBootstrapper_Common
{
    public class SelectableFeatureInfExtension : SelectableFeatureInf
    {
        /// <summary>
        /// Gets or sets the target path. Defines the installation location for extensions
        /// </summary>
        /// <value>
        /// The target path.
        /// </value>
        public string TargetPath { get; set; }
    }
}
