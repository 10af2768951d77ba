/*
 * Holds a user's token pair with UTC expiry and refresh times; NeedsRefresh is left out of JSON
 * and turns true once UtcRefreshTime is now or past.
 */
using System;
using Newtonsoft.Json;

namespace DataLink.Cloud.MiHubLivestock
{
    public class JsonWebToken
    {
        public string UserName { get; set; }
        public string MiHubUserId { get; set; }
        public string AccessToken { get; set; }
        public string TokenType { get; set; }
        public DateTime UtcExpiryTime { get; set; }
        public DateTime UtcRefreshTime { get; set; }
        public string RefreshToken { get; set; }
        [JsonIgnore]
        public bool NeedsRefresh => UtcRefreshTime.Subtract(DateTime.UtcNow).TotalSeconds <= 0;
    }
}
