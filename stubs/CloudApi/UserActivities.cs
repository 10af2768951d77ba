// Stand-in for the livestock cloud API's endpoints that the weighing app's MiHubLivestockService
// calls for user activity and device registration: POST api/UserActivities (the events the app
// logged) and POST odata/Devices/Services.AddDeviceFromMobile (a scale the app connected to), each
// signed or not, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace CloudApi
{
    /// <summary>
    /// An activity as the cloud took it, with the user whose token signed it (null when unsigned).
    /// </summary>
    public class ReceivedActivity
    {
        public string UserId { get; set; }
        public string EventName { get; set; }
        public string PageName { get; set; }
        public int? FarmId { get; set; }
        public string TimeStamp { get; set; }
        public string MetaData { get; set; }
    }

    /// <summary>
    /// A scale registered from a phone (DeviceId) for a user (null when unsigned).
    /// </summary>
    public class RegisteredDevice
    {
        public string UserId { get; set; }
        public string DeviceId { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string FirmwareVersion { get; set; }
        public int? FarmId { get; set; }
    }

    public partial class LivestockCloudServer
    {
        readonly object activitySync = new object();
        readonly List<ReceivedActivity> activities = new List<ReceivedActivity>();
        readonly List<RegisteredDevice> devices = new List<RegisteredDevice>();

        public IReadOnlyList<ReceivedActivity> Activities { get { lock (activitySync) return activities.ToList(); } }
        public IReadOnlyList<RegisteredDevice> Devices { get { lock (activitySync) return devices.ToList(); } }

        bool TryRouteUserActivities(string method, string path, HttpListenerRequest request, string body, out Reply reply)
        {
            reply = null;
            if (method == "POST" && path.Equals("/api/UserActivities", StringComparison.OrdinalIgnoreCase))
                reply = SignedOrNot(request, user => TakeActivities(user, body));
            else if (method == "POST" && path.Equals("/odata/Devices/Services.AddDeviceFromMobile", StringComparison.OrdinalIgnoreCase))
                reply = SignedOrNot(request, user => AddDevice(user, body));
            return reply != null;
        }

        /// <summary>
        /// Runs the action for the user of a bearer token, or for no user when none is sent; a token
        /// that is not valid is refused as for any signed request.
        /// </summary>
        Reply SignedOrNot(HttpListenerRequest request, Func<User, Reply> action) =>
            request.Headers["Authorization"] == null ? action(null) : Authorised(request, action);

        static int? Number(JsonNode node) => int.TryParse(Text(node), out var n) ? n : null;

        /// <summary>
        /// A member of a JSON object whatever its casing.
        /// </summary>
        static JsonNode Field(JsonObject o, string name) =>
            o.FirstOrDefault(kv => string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)).Value;

        /// <summary>
        /// Takes an array of activities; each needs an event name.
        /// </summary>
        Reply TakeActivities(User user, string body)
        {
            var taken = new List<ReceivedActivity>();
            foreach (var item in JsonNode.Parse(body) as JsonArray ?? throw new FormatException())
            {
                var o = item as JsonObject ?? throw new FormatException();
                var activity = new ReceivedActivity
                {
                    UserId = user?.UserId,
                    EventName = Member(o, "eventName"),
                    PageName = Member(o, "pageName"),
                    FarmId = Number(Field(o, "farm_FarmId")),
                    TimeStamp = Time(Field(o, "timeStamp")),
                    MetaData = Member(o, "metaData")
                };
                if (string.IsNullOrWhiteSpace(activity.EventName))
                    return Reply.Error(400, "An activity needs an event name.");
                taken.Add(activity);
            }
            lock (activitySync) activities.AddRange(taken);
            return new Reply(204);
        }

        /// <summary>
        /// Adds the scale for the user; a scale the user registered before is updated instead.
        /// </summary>
        Reply AddDevice(User user, string body)
        {
            var o = ParseObject(body);
            var device = new RegisteredDevice
            {
                UserId = user?.UserId,
                DeviceId = Member(o, "deviceId"),
                Model = Member(o, "deviceModel"),
                SerialNumber = Member(o, "deviceSerialNumber"),
                FirmwareVersion = Member(o, "deviceFirmwareVersion"),
                FarmId = Number(Field(o, "farmId"))
            };
            if (string.IsNullOrWhiteSpace(device.SerialNumber) || string.IsNullOrWhiteSpace(device.Model))
                return Reply.Error(400, "A device needs a model and a serial number.");
            lock (activitySync)
            {
                devices.RemoveAll(d => d.UserId == device.UserId && d.Model == device.Model && d.SerialNumber == device.SerialNumber);
                devices.Add(device);
            }
            return Reply.Ok(new JsonObject { ["deviceModel"] = device.Model, ["deviceSerialNumber"] = device.SerialNumber });
        }

        /// <summary>
        /// One line per registered device and per user's activities, for the console.
        /// </summary>
        public string DescribeActivity()
        {
            lock (activitySync)
            {
                var sb = new StringBuilder();
                foreach (var d in devices)
                    sb.AppendLine($"  device {d.Model} {d.SerialNumber} firmware {d.FirmwareVersion} from phone {d.DeviceId} user={d.UserId}");
                foreach (var g in activities.GroupBy(a => a.UserId))
                    sb.AppendLine($"  activities user={g.Key}: " + string.Join(", ", g.Select(a => $"{a.EventName}@{a.PageName}")));
                return sb.ToString();
            }
        }
    }
}
