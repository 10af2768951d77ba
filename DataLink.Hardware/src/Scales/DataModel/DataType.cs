/*
 * Enumerates value kinds; Unknown comes first and so is the default.
 */
namespace DataLink.Hardware.Scales.DataModel
{
    public enum DataType
    {
        Unknown,
        Alphanumeric,
        Numeric,
        Custom,
        Date,
        Time
    }
}
