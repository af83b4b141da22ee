/*
 * Describes a feature of an installation mode: its id, its target architecture and whether it is
 * optional.
 */
namespace UWDBootstrapper_Common
{
    public interface IInstallationModeFeature
    {
        string Architecture { get; set; }
        string Id { get; set; }
        bool Optional { get; set; }
    }
}
