// Stand-in for the XR5000/ID5000 indicator's data: its identity, the sessions it holds, the animals
// known from them and the heartbeats of connected clients, written out in the Animal Data Schema
// (ADS) XML that the weighing app's XrOrId5000Device and XrOrId5000SessionImporter read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WifiIndicator
{
    /// <summary>
    /// The indicator. Sessions are numbered from 1 in the order given; an animal gets one internal
    /// identifier across all sessions (by its EID, else its VID). Every member locks, so the
    /// listener's requests and a test may use it at once.
    /// </summary>
    public class Indicator
    {
        public static readonly XNamespace Ads = "http://www.ads.org/AnimalDataSchema";

        /// <summary>
        /// The fields the indicator records: ADS element, name shown, internal identifier, whether
        /// it identifies the animal, whether it is life data (kept with the animal) and the ADS
        /// name it maps to (also the element name in a record).
        /// </summary>
        static readonly (string Element, string Name, string Id, bool IsId, bool LifeData, string MappedTo)[] Fields =
        {
            ("text", "EID", "eid", true, true, "eid"),
            ("text", "VID", "vid", true, true, "vid"),
            ("numeric", "Weight", "weight", false, false, "weight"),
            ("dateTrait", "Date", "datestamp", false, false, "datestamp"),
            ("text", "Time", "timestamp", false, false, "timestamp"),
        };

        readonly object sync = new object();
        readonly List<IndicatorSession> sessions = new List<IndicatorSession>();
        readonly Dictionary<string, int> heartbeats = new Dictionary<string, int>();

        public string Model { get; set; } = "XR5000";
        public string SerialNumber { get; set; } = "5000001";
        public string Version { get; set; } = "2.4.0";

        public void AddSession(IndicatorSession session)
        {
            lock (sync) sessions.Add(session);
        }

        public IReadOnlyList<IndicatorSession> Sessions { get { lock (sync) return sessions.ToList(); } }

        /// <summary>
        /// POST heartbeat: counts the client's heartbeats.
        /// </summary>
        public void Heartbeat(string clientId)
        {
            lock (sync) heartbeats[clientId ?? ""] = heartbeats.TryGetValue(clientId ?? "", out var n) ? n + 1 : 1;
        }

        public int HeartbeatsOf(string clientId)
        {
            lock (sync) return heartbeats.TryGetValue(clientId, out var n) ? n : 0;
        }

        /// <summary>
        /// GET polaris: model, serial number and software version (no namespace).
        /// </summary>
        public XDocument Polaris() =>
            new XDocument(new XElement("polaris",
                new XElement("model", Model),
                new XElement("serialNumber", SerialNumber),
                new XElement("version", Version)));

        /// <summary>
        /// GET sessions: each session's identifier, name, first and last weighing and record count.
        /// </summary>
        public XDocument SessionList()
        {
            lock (sync)
            {
                return Body(new XElement(Ads + "sessions", sessions.Select((s, i) => new XElement(Ads + "session",
                    new XElement(Ads + "internalIdentifier", i + 1),
                    new XElement(Ads + "name", s.Name),
                    s.Records.Any() ? new XElement(Ads + "startDate", DateTimeText(s.Records.Min(r => r.Date))) : null,
                    s.Records.Any() ? new XElement(Ads + "endDate", DateTimeText(s.Records.Max(r => r.Date))) : null,
                    new XElement(Ads + "animals", new XAttribute("count", s.Records.Count))))));
            }
        }

        /// <summary>
        /// GET traits: the definitions of every field the indicator records.
        /// </summary>
        public XDocument Traits() => Body(new XElement(Ads + "traits", Fields.Select(Trait)));

        /// <summary>
        /// GET fieldorder/{id}: the session's fields in column order (a tag only when the session
        /// has one); null for an unknown session.
        /// </summary>
        public XDocument FieldOrder(int sessionId)
        {
            lock (sync)
            {
                var session = SessionById(sessionId);
                if (session == null) return null;
                var used = Fields.Where(f => f.Id == "eid" ? session.Records.Any(r => !string.IsNullOrEmpty(r.Eid))
                                           : f.Id == "vid" ? session.Records.Any(r => !string.IsNullOrEmpty(r.Vid)) : true);
                return Body(new XElement(Ads + "traits", used.Select(Trait)));
            }
        }

        /// <summary>
        /// GET sessions/{id}?fromRecords=N&amp;toRecords=M: records N to M (from 0, both included,
        /// cut at the session's end) and the life data of the animals they name; null for an
        /// unknown session.
        /// </summary>
        public XDocument SessionRecords(int sessionId, int fromRecords, int toRecords)
        {
            lock (sync)
            {
                var session = SessionById(sessionId);
                if (session == null) return null;
                var animalIds = AnimalIds();
                var page = session.Records.Skip(fromRecords).Take(Math.Max(0, toRecords - fromRecords + 1)).ToList();
                var records = page.Select(r => new XElement(Ads + "animal",
                    AnimalKey(r) != null ? new XElement(Ads + "internalIdentifier", animalIds[AnimalKey(r)]) : null,
                    new XElement(Ads + "weight", r.Weight.ToString(CultureInfo.InvariantCulture)),
                    new XElement(Ads + "datestamp", r.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                    new XElement(Ads + "timestamp", r.Date.ToString("HH:mm:ss", CultureInfo.InvariantCulture))));
                // Life data of each animal in the page, once, with the tags it was last weighed with.
                var animals = page.Where(r => AnimalKey(r) != null).GroupBy(AnimalKey).Select(g => new XElement(Ads + "animal",
                    new XElement(Ads + "internalIdentifier", animalIds[g.Key]),
                    string.IsNullOrEmpty(g.Last().Eid) ? null : new XElement(Ads + "eid", g.Last().Eid),
                    string.IsNullOrEmpty(g.Last().Vid) ? null : new XElement(Ads + "vid", g.Last().Vid)));
                return Body(
                    new XElement(Ads + "sessions", new XElement(Ads + "session",
                        new XElement(Ads + "internalIdentifier", sessionId),
                        new XElement(Ads + "name", session.Name),
                        new XElement(Ads + "animals", new XAttribute("count", page.Count), records))),
                    new XElement(Ads + "animals", animals));
            }
        }

        IndicatorSession SessionById(int id) => id >= 1 && id <= sessions.Count ? sessions[id - 1] : null;

        static string AnimalKey(WeighRecord r) =>
            !string.IsNullOrEmpty(r.Eid) ? "E" + r.Eid : !string.IsNullOrEmpty(r.Vid) ? "V" + r.Vid : null;

        /// <summary>
        /// Internal animal identifiers from 1, in the order animals were first weighed across sessions.
        /// </summary>
        Dictionary<string, int> AnimalIds()
        {
            var ids = new Dictionary<string, int>();
            foreach (var key in sessions.SelectMany(s => s.Records).Select(AnimalKey).Where(k => k != null))
            {
                if (!ids.ContainsKey(key)) ids[key] = ids.Count + 1;
            }
            return ids;
        }

        static XElement Trait((string Element, string Name, string Id, bool IsId, bool LifeData, string MappedTo) f) =>
            new XElement(Ads + f.Element,
                new XAttribute("isID", f.IsId ? "true" : "false"),
                new XAttribute("use", f.LifeData ? "lifeData" : "sessionData"),
                new XAttribute("mappedTo", "ads:" + f.MappedTo),
                new XElement(Ads + "name", f.Name),
                new XElement(Ads + "internalIdentifier", f.Id));

        static XDocument Body(params XElement[] content) =>
            new XDocument(new XElement(Ads + "body", new XAttribute(XNamespace.Xmlns + "ads", Ads.NamespaceName), content));

        static string DateTimeText(DateTime t) => t.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

        /// <summary>
        /// One line per session, for the console.
        /// </summary>
        public string Describe()
        {
            lock (sync)
            {
                var lines = sessions.Select((s, i) => $"  session {i + 1} \"{s.Name}\": {s.Records.Count} records");
                return string.Join(Environment.NewLine, lines.Concat(heartbeats.Select(h => $"  heartbeats from \"{h.Key}\": {h.Value}"))) + Environment.NewLine;
            }
        }
    }
}
