// Stand-in for the livestock cloud API's weigh-session endpoints that the weighing app's
// MiHubLivestockService calls: POST json/session (upload one session to a farm) and
// POST Csv/SessionsExist (which of a scale's sessions a farm already holds), kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Web;

namespace CloudApi
{
    /// <summary>
    /// A session as the cloud keeps it: which scale and farm it came from and the rows it took in.
    /// </summary>
    public class UploadedSession
    {
        public string DeviceSerial { get; set; }
        public int FarmId { get; set; }
        public int FileIndex { get; set; }
        public string SessionName { get; set; }
        public string StartTime { get; set; }
        public int NumberOfRecords { get; set; }
        public string EndTime { get; set; }
        public List<string> Headers { get; } = new List<string>();
        public List<List<string>> Rows { get; } = new List<List<string>>();
    }

    public partial class LivestockCloudServer
    {
        readonly object sessionSync = new object();
        readonly List<UploadedSession> sessions = new List<UploadedSession>();

        /// <summary>
        /// The sessions uploaded so far.
        /// </summary>
        public IReadOnlyList<UploadedSession> UploadedSessions { get { lock (sessionSync) return sessions.ToList(); } }

        bool TryRouteSessionUploads(string method, string path, HttpListenerRequest request, string body, out Reply reply)
        {
            reply = null;
            if (method == "POST" && path.Equals("/json/session", StringComparison.OrdinalIgnoreCase))
                reply = Authorised(request, user => UploadSession(user, body));
            else if (method == "POST" && path.Equals("/Csv/SessionsExist", StringComparison.OrdinalIgnoreCase))
            {
                var query = HttpUtility.ParseQueryString(request.Url.Query);
                reply = Authorised(request, user => SessionsExist(user, query["deviceSerial"], query["farmId"], body));
            }
            return reply != null;
        }

        bool MayUploadTo(User user, int farmId) =>
            State.FarmsOf(user, int.MaxValue, true).Any(f => f.FarmId == farmId);

        static string Text(JsonNode node) => node is JsonValue v ? (v.TryGetValue(out string s) ? s : v.ToJsonString()) : null;

        /// <summary>
        /// Times come as ISO text from either endpoint; they are compared at second precision.
        /// </summary>
        static string Time(JsonNode node)
        {
            string text = Text(node);
            return text != null && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var t)
                ? t.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) : null;
        }

        UploadedSession Find(string serial, int farmId, int fileIndex, string name, string start) =>
            sessions.FirstOrDefault(s => s.DeviceSerial == serial && s.FarmId == farmId && s.FileIndex == fileIndex
                                         && s.SessionName == name && s.StartTime == start);

        static JsonObject UploadError(int errorType, int resultCode, string description, string row = null)
        {
            var error = new JsonObject
            {
                ["ErrorType"] = errorType,
                ["ErrorResultCode"] = resultCode,
                ["Description"] = description
            };
            if (row != null)
                error["Row"] = row;
            return error;
        }

        const int WeightRecordParseError = 19, EntityAlreadyUploaded = 26;
        const int FileNotUploaded = 0, RowNotUploaded = 2;

        /// <summary>
        /// Takes a session for a farm of the user. Numeric cells that are not numbers leave their row
        /// out and are named in the answer's errors (rows counted from 1); a session the farm already
        /// holds unchanged is answered with EntityAlreadyUploaded; a changed one replaces it.
        /// </summary>
        Reply UploadSession(User user, string body)
        {
            var upload = ParseObject(body);
            var session = upload["Session"] as JsonObject;
            var meta = (upload["SessionMeta"] ?? session?["Meta"]) as JsonObject;
            if (session == null || meta == null)
                return Reply.Error(400, "The upload holds no session.");
            if (!int.TryParse(Text(upload["FarmId"]), out int farmId) || !MayUploadTo(user, farmId))
                return new Reply(403, new JsonObject { ["message"] = $"You may not upload to farm {Text(upload["FarmId"])}." }.ToJsonString());

            var stored = new UploadedSession
            {
                DeviceSerial = Text(meta["DeviceSerialNumber"]) ?? "00000",
                FarmId = farmId,
                FileIndex = int.Parse(Text(meta["FileIndex"]), CultureInfo.InvariantCulture),
                SessionName = Text(meta["FileName"]),
                StartTime = Time(meta["StartTimestamp"]),
                NumberOfRecords = int.Parse(Text(meta["NumberOfRecords"]), CultureInfo.InvariantCulture),
                EndTime = Time(meta["EndTimestamp"])
            };
            var numeric = new List<bool>();
            foreach (var header in session["Headers"] as JsonArray ?? new JsonArray())
            {
                string raw = Text(header["RawFormat"]);
                stored.Headers.Add(raw);
                numeric.Add(Regex.Match(raw ?? "", @"^(F\d+|C\d+|T\d+|[A-Z]{2})([ADNOT])").Groups[2].Value == "N");
            }

            var errors = new JsonArray();
            int rowNumber = 0;
            foreach (var row in session["Rows"] as JsonArray ?? new JsonArray())
            {
                rowNumber++;
                var cells = (row as JsonArray ?? new JsonArray()).Select(Text).ToList();
                if (cells.Count != stored.Headers.Count)
                    return Reply.Ok(new JsonObject { ["errors"] = new JsonArray(UploadError(3, FileNotUploaded, "Header and data counts do not match.")) });
                var bad = cells.Select((cell, i) => (cell, i)).FirstOrDefault(c => numeric[c.i] && !string.IsNullOrEmpty(c.cell)
                    && !decimal.TryParse(c.cell, NumberStyles.Number, CultureInfo.InvariantCulture, out _));
                if (bad.cell != null)
                    errors.Add(UploadError(WeightRecordParseError, RowNotUploaded, $"'{bad.cell}' is not a number.", rowNumber.ToString(CultureInfo.InvariantCulture)));
                else
                    stored.Rows.Add(cells);
            }

            lock (sessionSync)
            {
                var existing = Find(stored.DeviceSerial, farmId, stored.FileIndex, stored.SessionName, stored.StartTime);
                if (existing != null && existing.NumberOfRecords == stored.NumberOfRecords && existing.EndTime == stored.EndTime)
                    return Reply.Ok(new JsonObject { ["errors"] = new JsonArray(UploadError(EntityAlreadyUploaded, FileNotUploaded, "This session was uploaded before.")) });
                if (existing != null)
                    sessions.Remove(existing);
                sessions.Add(stored);
            }
            return Reply.Ok(errors.Count == 0 ? new JsonObject() : new JsonObject { ["errors"] = errors });
        }

        /// <summary>
        /// One answer per asked session: Exists when the farm holds it from that scale, Outdated when
        /// its record count or end time has changed since.
        /// </summary>
        Reply SessionsExist(User user, string serial, string farm, string body)
        {
            if (!int.TryParse(farm, out int farmId) || !MayUploadTo(user, farmId))
                return Reply.Error(403, $"You may not read farm {farm}.");
            var answers = new JsonArray();
            lock (sessionSync)
            {
                foreach (var asked in JsonNode.Parse(body) as JsonArray ?? throw new FormatException())
                {
                    int fileIndex = int.Parse(Text(asked["deviceSessionId"]), CultureInfo.InvariantCulture);
                    var existing = Find(serial, farmId, fileIndex, Text(asked["sessionName"]), Time(asked["startTime"]));
                    answers.Add(new JsonObject
                    {
                        ["deviceSessionId"] = fileIndex,
                        ["exists"] = existing != null,
                        ["outdated"] = existing != null && (existing.NumberOfRecords != int.Parse(Text(asked["numberOfRecords"]), CultureInfo.InvariantCulture)
                                                            || existing.EndTime != Time(asked["endTime"]))
                    });
                }
            }
            return new Reply(200, answers.ToJsonString());
        }
    }
}
