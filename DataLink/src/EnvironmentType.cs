namespace DataLink
{
    /// <summary>
    /// Names the build target the app runs against; Constants.Environments gives each its
    /// service settings.
    /// </summary>
    public enum EnvironmentType
    {
        Debug,
        UAT,
        Production,
        Release,
        Test
    }
}
