/*
 * Fixed numeric country values; Other is zero, the enum's default value.
 */
namespace DataLink.Model
{
    public enum DataLinkCountries
    {
        Other = 0,
        NZ = 150,
        Aus = 11,
        Uruguay = 206
    }
}
