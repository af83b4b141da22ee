/*
 * Read-only description of a feature the user can select, with plain and localized text, a source
 * path and a group.
 */
namespace UWDBootstrapper_Common
{
    public interface ISelectableFeature
    {
        string Description { get; }
        string Id { get; }
        string LocalizedDescription { get; }
        string LocalizedName { get; }
        string Name { get; }
        SelectableFeaturesGroup SelectableFeaturesGroup { get; }
        string SourcePath { get; }
    }
}
