/*
 * The kind of package a selectable feature maps to, with Unknown at 0 as the default.
 */
namespace UWDBootstrapper_Common
{
    public enum SelectableFeatureType
    {
        Unknown,
        INF,
        MSI,
        EXE
    }
}
