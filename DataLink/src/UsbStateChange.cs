namespace DataLink
{
    /// <summary>
    /// A USB serial device came or went.
    /// </summary>
    public enum UsbStateChange
    {
        Added,
        Removed
    }
}
