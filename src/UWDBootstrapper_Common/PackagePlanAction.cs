namespace UWDBootstrapper_Common
{
    /// <summary>
    /// Action planned for a package. Unknown is 0, the default, and is separate from an explicit
    /// None.
    /// </summary>
    public enum PackagePlanAction
    {
        Unknown,
        None,
        Install,
        Uninstall,
        Repair,
        Modify,
        Upgrade
    }
}
