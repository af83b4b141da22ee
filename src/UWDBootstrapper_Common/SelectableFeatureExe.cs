/*
 * Subclass of SelectableFeature that adds no members; only its type differs.
 */
namespace UWDBootstrapper_Common
{
    public class SelectableFeatureExe : SelectableFeature
    {
    }
}
