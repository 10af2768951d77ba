/*
 * Reads the device's position through Xamarin.Essentials and formats coordinates for display.
 * GetGpsPositionAsLatitudeLongitudeAsync wraps GetGpsPositionAsync. That method must run on the UI
 * thread, and it returns null rather than throwing when permission, the location feature or a fix
 * is missing. A null result updates the shared lastFailedAttempt, so fail-fast calls skip the
 * lookup for the next minute. Only RequestLocationPermissionsAsync asks the user for permission,
 * so callers that need the prompt call it first.
 */
using System;
using System.Threading.Tasks;
using NLog;
using Xamarin.Essentials;
using Xamarin.Forms;
using DataLink.Hardware.Helpers;

namespace DataLink.Hardware.ScaleSync
{
    public static class GpsLocationService
    {
        /// <summary>
        /// Time of the last lookup that returned null; it starts at DateTime.MinValue, so the first
        /// fail-fast call is never blocked.
        /// </summary>
        private static DateTime lastFailedAttempt;

        public enum CoordinateType
        {
            Longitude,
            Latitude
        }

        /// <summary>
        /// Splits the absolute value into whole degrees, whole minutes and rounded seconds, then
        /// adds a hemisphere letter taken from the original sign. Example: -12.5 as a longitude
        /// gives 12 degrees, then 0.5*60 = 30 minutes and 0 seconds, so the result is 12°30'00"W.
        /// </summary>
        public static string DecimalDegreesToDegreesMinutesSeconds(double coordinate, CoordinateType type)
        {
            bool isNegative = coordinate < 0;
            coordinate = Math.Abs(coordinate);

            // Degrees
            var cDegrees = Math.Floor(coordinate);
            coordinate = coordinate - cDegrees;

            // Minutes
            coordinate = coordinate * 60;
            var cMinutes = Math.Floor(coordinate);
            coordinate = coordinate - cMinutes;

            // Seconds
            coordinate = coordinate * 60;
            var cSeconds = Math.Round(coordinate);

            // Minutes and seconds are left-padded with '0' to two digits; degrees are not padded,
            // so 5 degrees prints as 5.
            var padding = '0';
            char.TryParse("0", out padding);

            // Pad minutes and seconds.  (Not Degrees)
            var degrees = cDegrees.ToString();
            var minutes = cMinutes.ToString().PadLeft(2, padding);
            var seconds = cSeconds.ToString().PadLeft(2, padding);

            string pos = $"{degrees}°{minutes}\'{seconds}\"";

            // A CoordinateType value outside these two cases leaves the string without a
            // hemisphere letter.
            switch (type)
            {
                case CoordinateType.Longitude:
                    pos = pos + (isNegative ? "W" : "E");
                    break;

                case CoordinateType.Latitude:
                    pos = pos + (isNegative ? "S" : "N");
                    break;
            }

            return pos;
        }

        /// <summary>
        /// With failFast set, returns null without querying if the previous failure was less than
        /// 60 seconds ago. A null position records the failure time whether or not failFast was
        /// set.
        /// </summary>
        public static async Task<GpsLocationPoint> GetGpsPositionAsLatitudeLongitudeAsync(bool failFast=true)
        {
            if(failFast && lastFailedAttempt != null && DateTime.Now.Subtract(lastFailedAttempt).TotalSeconds < 60)
            {
                return null;
            }

            var pos = await GetGpsPositionAsync();
            if (pos == null)
            {                
                lastFailedAttempt = DateTime.Now;
                return null;
            }

            return new GpsLocationPoint()
            {
                Latitude = pos.Latitude,
                Longitude = pos.Longitude,
            };
        }

        public static string ConvertToGoogleMapsLink(double latitude, double longitude)
        {
            string url = $"https://www.google.com/maps/?q={latitude},{longitude}";

            return url;
        }

        /// <summary>
        /// Checks the when-in-use location permission without requesting it, and returns null if it
        /// is not granted.
        /// </summary>
        public static async Task<Location> GetGpsPositionAsync()
        {
            Helpers.MainThread.DebugAssertIsOnMainUserInterfaceThread();
            
            var hasPermission = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            
            if (hasPermission != PermissionStatus.Granted)
                return null;

            Location location = null;

            // The cached last-known fix is tried first. Every exception here is swallowed, so the
            // caller only ever sees a location or null.
            try
            {
                location = await Geolocation.GetLastKnownLocationAsync();
            }
            catch (FeatureNotSupportedException)
            {
            }
            catch (FeatureNotEnabledException)
            {
                // Handle not enabled on device exception
                await Application.Current?.MainPage?.DisplayAlert("Location", "Please enable GPS in the phone settings", "OK");
            }
            catch (PermissionException)
            {
                // Handle permission exception
            }
            catch (Exception ex)
            {
                // Unable to get location
            }

            // A fresh low-accuracy fix is requested only when there is no cached fix, waiting at
            // most 20 seconds.
            if(location == null)
            {

                //GetLocationAsync attempts to acquire the user's current location.
                try
                {
                    var request = new GeolocationRequest(GeolocationAccuracy.Low, TimeSpan.FromSeconds(20));
                    location = await Geolocation.GetLocationAsync(request); //takes a while
                }
                catch (Exception ex)
                {
                    // Unable to get location
                }
            }

            if (location != null)
            {
                string output = $"Time: {location.Timestamp} \n" +
                                $"Lat: {location.Latitude} \n" +
                                $"Long: {location.Longitude} \n" +
                                $"Altitude: {location.Altitude} \n" +
                                $"Altitude Accuracy: {location.Accuracy} \n" +
                                $"Accuracy: {location.Accuracy} \n" +
                                $"Heading: {location.Course} \n" +
                                $"Speed: {location.Speed}";
            }

            return location;
        }

        /// <summary>
        /// Returns true at once if permission is already granted. Otherwise it shows the system
        /// prompt and reports whether permission was granted; any exception gives false.
        /// </summary>
        public static async Task<bool> RequestLocationPermissionsAsync()
        {
            try
            {
                var gotPermission = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
                if (gotPermission == PermissionStatus.Granted)
                {
                    return true;
                }

                var newStatus = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                return newStatus == PermissionStatus.Granted;
            }
            catch { }

            return false;
        }
    }
}
