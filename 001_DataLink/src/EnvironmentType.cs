namespace DataLink
{
    /// <summary>
    /// Names the build target the app runs against; nothing shown maps members to URLs, so the
    /// order is all a caller can rely on.
    /// </summary>
    public enum EnvironmentType
    {
        Debug,
        UAT,
        Production,
        Release
    }
}
