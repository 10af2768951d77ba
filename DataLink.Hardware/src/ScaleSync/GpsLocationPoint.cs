/*
 * Holds one latitude/longitude pair whose text form is a map link that GpsLocationService builds
 * from both values.
 */
namespace DataLink.Hardware.ScaleSync
{
    public class GpsLocationPoint
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public override string ToString()
        {
            return GpsLocationService.ConvertToGoogleMapsLink(Latitude, Longitude);
        }
    }
}
