/*
 * Talks to a Wi-Fi scale over a hardware channel by sending text GET requests and parsing the XML
 * replies. Every request goes through SendGetRequestAsync, which creates a log entry, takes the
 * reply that the BytesReceived handler stores in a shared field, and writes the raw reply to a
 * file in local storage. DownloadMetaInformationAsync reads device identity from "polaris" and the
 * session list from "sessions". DownloadSessionAsync fetches "traits" once, pages through a
 * session's records, reads its field order and hands all of this XML to XrOrId5000SessionImporter.
 * Channel must be set before any request, because the handler is attached in its setter and
 * requests use the channel directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Helpers;
using Newtonsoft.Json.Serialization;
using PCLStorage;
using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.Hardware.Scales.WifiBasedScales
{
    public class XrOrId5000Device : AbstractScale
    {
        /// <summary>
        /// The setter detaches the handler from the old channel before attaching it to the new one.
        /// This means only the current channel writes _response, and setting the same channel twice
        /// does not add the handler twice.
        /// </summary>
        public override IHardwareChannel Channel
        {
            get => _channel;
            set
            {
                if (_channel != null) _channel.BytesReceived -= Channel_BytesReceived;
                _channel = value;
                if (_channel != null) _channel.BytesReceived += Channel_BytesReceived;
            }
        }

        private void Channel_BytesReceived(object sender, ReceivedEventArgs e)
        {
            // Each event replaces the stored reply rather than appending to it, so only the last
            // buffer received is kept.
            _response = System.Text.Encoding.UTF8.GetString(e.Buffer, 0, e.Buffer.Length);
        }

        private IHardwareChannel _channel;

        private string _response;

        async private Task<string> SendGetRequestAsync(string req)
        {
            CommunicationLogEntry cle = AddLogEntry("GET " + req);

            try
            {
                _response = null;
                await _channel.SendBytesAsync(System.Text.Encoding.UTF8.GetBytes("GET " + req));

                // The reply must already have been set by Channel_BytesReceived by the time the
                // awaited send completes. Otherwise the request counts as failed.
                if (_response == null) throw new TimeoutException("No response from GET request.");

                return _response;
            }
            catch (Exception ex)
            {
                // The failure is recorded on the log entry and then rethrown, so callers still see
                // the original exception.
                cle.Error = new ExceptionWrapper(ex);
                throw;
            }
            finally
            {
                // This runs on success and on failure alike. Each request leaves a saved file,
                // which is empty when no reply arrived.
                cle.Duration = DateTime.UtcNow.Subtract(cle.TimeStamp).TotalSeconds;

                // The request is turned into a file-name fragment, for example
                // "sessions/3?fromRecords=0&toRecords=999" becomes
                // "sessions_3_fromRecords_0_toRecords_999".
                string clean = req.Replace("/", "_").Replace("?", "_").Replace("&", "_").Replace("=", "_");

                // The timestamp includes milliseconds, which keeps repeated requests from sharing
                // a name. With ReplaceExisting below, any name that does repeat is overwritten.
                string filename = DateTime.UtcNow.ToString("yyyyMMddTHHmmss_fff") + "_" + clean + ".xml";
                await SaveCommunicationLogEntry(filename: filename, contents: _response ?? "");
                cle.Response = filename;
            }
        }

        async private Task SaveCommunicationLogEntry(string filename, string contents)
        {
            // User's root folder
            IFileSystem fileSystem = FileSystem.Current;
            IFolder rootFolder = fileSystem.LocalStorage;

            // Create the folder, or open it if it exists.
            IFolder dataLinkFolder = await rootFolder.CreateFolderAsync("DataLink",
                CreationCollisionOption.OpenIfExists);

            string folderName = "CommunicationLogEntries";
            IFolder folder = await dataLinkFolder.CreateFolderAsync(folderName,
                CreationCollisionOption.OpenIfExists);

            // Create the file.
            IFile xmlFile = await folder.CreateFileAsync(filename,
                CreationCollisionOption.ReplaceExisting);

            // Write to the file
            await xmlFile.WriteAllTextAsync(contents);
        }

        /// <summary>
        /// Entries accumulate for the lifetime of this instance, one for each request sent.
        /// </summary>
        private List<CommunicationLogEntry> _deviceLogs = new List<CommunicationLogEntry>();
        public override List<CommunicationLogEntry> DeviceLogs => _deviceLogs;

        private string ads = "{http://www.ads.org/AnimalDataSchema}";

        /// <summary>
        /// This creates and stores an entry holding only the command and start time.
        /// SendGetRequestAsync fills in duration, error and response file name later on the same
        /// object.
        /// </summary>
        public CommunicationLogEntry AddLogEntry(string command)

        {
            CommunicationLogEntry cle = new CommunicationLogEntry
            {
                TimeStamp = DateTime.UtcNow,
                Command = command
            };
            DeviceLogs.Add(cle);

            return cle;
        }

        public override async Task<HashSet<SessionMeta>> DownloadMetaInformationAsync(
            ExtraMetaInfo extraMetaInfo = null)
        {
            HashSet<SessionMeta> result = new HashSet<SessionMeta>();
            
            string polarisResponse = await SendGetRequestAsync("polaris");
            XDocument polarisXDoc = XDocument.Parse(polarisResponse);
            // These identity elements are matched by unqualified name. First() throws if any one
            // of them is missing, which aborts the whole download.
            string firmwareVersion = polarisXDoc.Descendants().Where(p => p.Name == "version").First().Value;
            string model = polarisXDoc.Descendants().Where(p => p.Name == "model").First().Value;
            string serialNumber = polarisXDoc.Descendants().Where(p => p.Name == "serialNumber").First().Value;


            string sessionsResponse = await SendGetRequestAsync("sessions");
            XDocument sessionsXDoc = XDocument.Parse(sessionsResponse);
            // Session elements and their children are matched in the ads namespace, unlike the
            // identity elements above.
            foreach (XElement session in sessionsXDoc.Descendants().Where(p => p.Name == (ads + "session")))
            {
                string id = session.Element(ads + "internalIdentifier").Value;
                string name = session.Element(ads + "name").Value;
                string startDate = session.Element(ads + "startDate")?.Value;
                // A session with no end date takes its start date as the end.
                string endDate = session.Element(ads + "endDate")?.Value ?? startDate;
                string count = session.Element(ads + "animals").Attribute("count").Value;

                // A session that has records but no start date gets a fixed placeholder date so it
                // can still be listed. A count of 0 leaves the date empty.
                if (string.IsNullOrEmpty(startDate) && int.Parse(count) > 0) startDate = "2000-01-01T00:00:00";
                if (string.IsNullOrEmpty(endDate) && int.Parse(count) > 0) endDate = "2000-01-01T00:00:00";

                // Only sessions with at least one record are returned. For example, a session
                // whose animals count is "0" is skipped even if it has dates.
                if (startDate != null && int.Parse(count) > 0)
                {
                    result.Add(new SessionMeta
                    {
                        FileIndex = int.Parse(id),
                        FileName = name,
                        StartTimestamp = Tools.CastToUnspecifiedTimeZone(DateTime.Parse(startDate)),
                        EndTimestamp = Tools.CastToUnspecifiedTimeZone(DateTime.Parse(endDate)),
                        NumberOfRecords = int.Parse(count),
                        DeviceFirmwareVersion = firmwareVersion,
                        DeviceModel = model,
                        DeviceSerialNumber = (string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber),
                        DeviceMacAddress = Channel.Device.SerialNumber
                    });
                }
            }

            // The caller's object is filled with blank-value fallbacks: "0" for serial, "5000
            // family" for model, "unknown" for firmware.
            if (extraMetaInfo != null)
            {
                extraMetaInfo.NumberOfSessionsInDevice = result.Count;
                extraMetaInfo.SerialNumber = (string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber);
                extraMetaInfo.DeviceName = (string.IsNullOrWhiteSpace(model) ? "5000 family" : model);
                extraMetaInfo.FirmwareVersion = (string.IsNullOrWhiteSpace(firmwareVersion) ? "unknown" : firmwareVersion);
            }

            return result;
        }

        /// <summary>
        /// The traits are fetched on the first session download and reused for every later session
        /// on this instance.
        /// </summary>
        private XDocument traitsXDoc;

        public override async Task<Session> DownloadSessionAsync(SessionMeta sessionInfo)
        {
            if (traitsXDoc == null)
            {
                string traitsResponse = await SendGetRequestAsync("traits");
                traitsXDoc = XDocument.Parse(traitsResponse);
            }

            List<XDocument> sessionXDocuments = new List<XDocument>();

            int recordsRemaining = sessionInfo.NumberOfRecords;
            int fromRecords = 0;

            // Records are requested in inclusive blocks of 1000. For example, 2500 records produce
            // requests for 0–999, 1000–1999 and 2000–2999, giving three documents. A count of 0
            // produces no requests.
            while (recordsRemaining > 0)
            {
                int toRecords = fromRecords + 999;
                string sessionResponse =
                    await SendGetRequestAsync(
                        $"sessions/{sessionInfo.FileIndex}?fromRecords={fromRecords}&toRecords={toRecords}");
                sessionXDocuments.Add(XDocument.Parse(sessionResponse));
                recordsRemaining -= 1000;
                fromRecords += 1000;
            }

            // If the field-order request fails, sessionTraits stays null and the importer receives
            // null.
            XDocument sessionTraits = null;
            try
            {
                sessionTraits = XDocument.Parse(await SendGetRequestAsync($"fieldorder/{sessionInfo.FileIndex}"));
            }
            catch
            {
                //deep in the earlier builds of the 5000 family the fieldorder enumpoint is not available.
            }

            XrOrId5000SessionImporter importer =
                new XrOrId5000SessionImporter(traitsXDoc, sessionXDocuments, sessionTraits);

            return new Session
            {
                Meta = sessionInfo,
                CreatedAt = DateTime.UtcNow,
                SessionData = importer.GetSessionData()
            };
        }

        public override async Task<(bool, ExtraMetaInfo)> IsCompatiblePhysicalDeviceConnected()
        {
            // Only a channel with this exact Id is accepted. Any other channel returns false
            // without sending a request.
            bool isCompatible = Channel.Id == "WifiHardwareChannel";
            if (!isCompatible) return (false, null);

            try
            {
                // Any failure while querying or parsing falls through to the catch, including a
                // missing identity element that makes First() throw.
                string polarisResponse = await SendGetRequestAsync("polaris");
                XDocument polarisXDoc = XDocument.Parse(polarisResponse);
                ExtraMetaInfo info = new ExtraMetaInfo
                {
                    DeviceName = polarisXDoc.Descendants().Where(p => p.Name == "model").First().Value,
                    FirmwareVersion = polarisXDoc.Descendants().Where(p => p.Name == "version").First().Value,
                    SerialNumber = polarisXDoc.Descendants().Where(p => p.Name == "serialNumber").First().Value
                };
                return (true, info);
            }
            catch
            {
                return (true, null); //Device is compatible, but something went wrong when trying to read its info.        
            }
        }
    }
}
