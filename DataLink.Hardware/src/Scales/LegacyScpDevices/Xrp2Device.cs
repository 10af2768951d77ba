namespace DataLink.Hardware.Scales.LegacyScpDevices
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using DataLink.Hardware.Scales.DataModel;
    using ValueType = DataLink.Hardware.Scales.DataModel.ValueType;
    using DataLink.Hardware.Scales.Helpers;
    using DataLink.Hardware.Scp;
    using DraviNex.Abstractions;
    using DraviNex.Abstractions.HardwareDrivers;

    /// <summary>
    /// Scale driver for XRP, XRP2i and older XRS units that speak the SCP command protocol; each
    /// download first puts the device into data mode and rejects any other model name.
    /// </summary>
    public class Xrp2OrLegacyXrsDevice : AbstractScale
    {
        protected IHardwareChannel _channel;

        /// <summary>
        /// Maps a session's FileIndex to its first record position on the device, so a session
        /// download can ask for the right record range. Filled only by the metadata download.
        /// </summary>
        private Dictionary<int, int> SessionCache = new Dictionary<int, int>();

        public override IHardwareChannel Channel
        {
            get
            {
                return _channel;
            }
            set
            {
                // Setting null closes the current SCP channel first, so ScpChannel must already be
                // set when null is assigned.
                if (value == null)
                {
                    // Null assigned, so close and clear out
                    ScpChannel.Close();
                    ScpChannel = null;
                    _channel = null;
                }
                else
                {
                    // Every new hardware channel gets a new SCP wrapper, so settings made on the
                    // old wrapper do not carry over.
                    ScpChannel = new ScpChannelImplementation(_channel = value);
                }
            }
        }

        public IScpChannel ScpChannel { get; private set; }

        public override List<CommunicationLogEntry> DeviceLogs => ScpChannel.ScpCommunicationLog;

        public override async Task<HashSet<SessionMeta>> DownloadMetaInformationAsync(ExtraMetaInfo extraMetaInfo = null)
        {
            // Four retries means up to five attempts in total.
            return await DownloadMetaInformationInternalAsync(extraMetaInfo, 4);
        }

        /// <summary>
        /// Walks the device's session markers from record 0. Each marker closes a session, and the
        /// stretch after the last marker is the final session. A failed attempt recurses with one
        /// fewer retry and rethrows the last error once retries reach zero.
        /// </summary>
        public async Task<HashSet<SessionMeta>> DownloadMetaInformationInternalAsync(ExtraMetaInfo extraMetaInfo, int retries)
        {
            try
            {
                var result = new HashSet<SessionMeta>();

                // Set RS232 mode to X/A/T and switch to Data Mode
                await ScpChannel.GetAcknowledgementResponseAsync("ZA1", true, 3d);
                await ScpChannel.GetAcknowledgementResponseAsync("ZE1", true, 3d);

                // Obtain model name
                var type = await ScpChannel.GetStringResponseAsync("ZN", true, 3d);
                if (type != "XRP" && type!="XRP2i" && type!="XRS") throw new InvalidDataException("Not XRP2/XRP2i or XRS!");

                // Obtain firmware version
                var firmwareVersion = await ScpChannel.GetStringResponseAsync("VA", true, 3d);

                // Obtain serial number
                var serialNumber = await GetSerialNumberAsync(type);

                const double LongTimeoutSeconds = 5.0;
                // Counts every stored record, session marker records included, which is why the
                // check further down adds the marker count back in.
                int totalNumberOfRecords = int.Parse(await ScpChannel.GetStringResponseAsync("DN", true, LongTimeoutSeconds));
                if (totalNumberOfRecords == 0)
                {
                    if (extraMetaInfo != null)
                    {
                        extraMetaInfo.NumberOfSessionsInDevice = 0;
                        extraMetaInfo.SerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber;
                    }

                    return result;
                }

                bool ignoreOldestSession = false;
                int ignoreOldestSessionRecordCount = 0;
                // Above 20,000 the first session found is taken to be a partly overwritten one. It
                // is left out of the result, but its records are still counted in the check.
                if (totalNumberOfRecords > 20000)
                {
                    // XRP only holds 20,000 records, so if it's reporting more, then the session has been overwritten
                    // and the oldest session has been partially erased leaving a fake session marker at the start, 
                    // which we should ignore
                    ignoreOldestSession = true;
                }

                int firstEidRecordOfSessionIndex = 0;
                int numberOfSessionMarkers = 0;
                List<int> sessionRecordCounts = new List<int>();

                while (true)
                {
                    var sessionMarker =
                        await
                            ScpChannel.GetStringResponseAsync(string.Format("DS{0}", firstEidRecordOfSessionIndex), true, LongTimeoutSeconds);

                    int nRecords = -1;
                    int sessionMarkerIndex = -1;

                    // An empty reply means no marker follows this index, so the session runs to
                    // the last record. Example: 120 total records from index 100 gives 20 records.
                    if (sessionMarker == "")
                    {
                        // No termination on this string means this was the last session in the list
                        nRecords = totalNumberOfRecords - firstEidRecordOfSessionIndex;
                    }
                    else
                    {
                        sessionMarkerIndex = int.Parse(sessionMarker.Split(',')[0]);
                        // The marker record is not part of the session. Example: start 0, marker
                        // at 50 gives records 0 to 49, 50 records.
                        nRecords = sessionMarkerIndex - firstEidRecordOfSessionIndex;
                        numberOfSessionMarkers++;
                    }

                    sessionRecordCounts.Add(nRecords); // For debugging purposes
                    // A zero count, such as two markers in a row, adds no session, but the marker
                    // is still counted.
                    if (nRecords > 0)
                    {
                        // We get the first and last record in the session so we can determine session times
                        // XRP2i does not return a timestamp with the session marker
                        var firstRecord = await ScpChannel.GetStringResponseAsync(string.Format("DL{0}", firstEidRecordOfSessionIndex), true, LongTimeoutSeconds);
                        var lastRecord =
                            await ScpChannel.GetStringResponseAsync(string.Format("DL{0}", firstEidRecordOfSessionIndex + nRecords - 1), true, LongTimeoutSeconds);

                        var fileIndex = firstRecord.Split(',')[0];

                        var startDate = firstRecord.Split(',')[3];
                        var startTime = firstRecord.Split(',')[4];
                        var endDate = lastRecord.Split(',')[3];
                        var endTime = lastRecord.Split(',')[4];

                        // If the date fails to parse, the start falls back to 2000-01-01 plus one
                        // second for each session already added, so each fallback start stays
                        // distinct.
                        DateTime sessionStartDateTime = new DateTime(2000, 1, 1).AddSeconds(result.Count);
                        try
                        {
                          sessionStartDateTime = DateTime.ParseExact(
                                                   startDate + " " + startTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        }
                        catch { } // Invalid date. Could be a corrupted or empty session (all data 0).

                        DateTime sessionEndDateTime = new DateTime(2099, 12, 31);
                        try
                        {
                          sessionEndDateTime = DateTime.ParseExact(
                                                   endDate + " " + endTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        }
                        catch { } // Invalid date.

                        // Legacy XRS sessions don't record indexes, so use the unix timestamp as a pseudo index
                        if (type == "XRS")
                        {
                            // XRS session numbers come from the start time in seconds since 1970,
                            // computed with no time zone adjustment. Two XRS sessions starting in
                            // the same second would share one index and one cache entry.
                            var unixTimeStamp = (int)(sessionStartDateTime.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
                            fileIndex = $"{unixTimeStamp}";
                        }

                        var sm = new SessionMeta
                        {
                            DeviceFirmwareVersion = firmwareVersion,
                            DeviceModel = type,
                            // NOTE: These dates are not UTC, they're actually site local time, which the XRP stores
                            // in the clock. So we mark them with "Unspecified" timezone type, so they'll compare correctley with
                            // ConvertUnixTimestampMillis output from the mobile device.
                            DeviceSerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber,
                            StartTimestamp = sessionStartDateTime.CastToUnspecifiedTimeZone(),
                            EndTimestamp = sessionEndDateTime.CastToUnspecifiedTimeZone(),
                            FileIndex = int.Parse(fileIndex),
                            NumberOfRecords = nRecords,
                            FileName = $"Session_{fileIndex}",
                            DeviceMacAddress = Channel.Device.SerialNumber
                        };

                        // Only the first session that has records is skipped; its count goes into
                        // the check instead of the result.
                        if (ignoreOldestSession)
                        {
                            ignoreOldestSession = false;
                            ignoreOldestSessionRecordCount = sm.NumberOfRecords;
                        }
                        else
                        {
                            result.Add(sm);
                            SessionCache[int.Parse(fileIndex)] = firstEidRecordOfSessionIndex;
                        }
                    }

                    if (sessionMarkerIndex == -1)
                    {
                        break; // break once we come to a session without a session marker - so that's the final session
                    }

                    firstEidRecordOfSessionIndex = sessionMarkerIndex + 1;
                }

                // Sessions kept, plus one record per marker, plus the skipped session must equal
                // DN. Any mismatch throws, and the catch retries the whole listing.
                int doubleCheck = result.Select(sm => sm.NumberOfRecords).Sum()
                                  + numberOfSessionMarkers + ignoreOldestSessionRecordCount;

                var message =
                    $"DoubleCheck={doubleCheck} vs TotalRecords={totalNumberOfRecords}, numberOfSessionMarkers={numberOfSessionMarkers}, ignoreOldestSessionRecordCount={ignoreOldestSessionRecordCount}";

                message += ", SessionRecordCounts=" + string.Join(",", sessionRecordCounts.Select(i => i.ToString()));

                if (!(doubleCheck == totalNumberOfRecords))
                {
                    throw new Exception("Error downloading session meta, " + message);
                }

                if (extraMetaInfo != null)
                {
                    extraMetaInfo.NumberOfSessionsInDevice = result.Count;
                    extraMetaInfo.SerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber;
                    extraMetaInfo.DeviceName = string.IsNullOrWhiteSpace(type) ? "XRP family" : type;
                    extraMetaInfo.FirmwareVersion = string.IsNullOrWhiteSpace(firmwareVersion) ? "unknown" : firmwareVersion;
                }

                return result;
            }
            catch (Exception)
            {
                if (retries > 0) return await DownloadMetaInformationInternalAsync(extraMetaInfo, retries - 1);
                throw;
            }
        }

        public override async Task<Session> DownloadSessionAsync(SessionMeta sessionInfo)
        {
            // Over Bluetooth LE the first attempt already runs in retry mode, fetching one record
            // per command.
            var driverType = _channel.Device.Driver.DeviceDriverType;
            var isBle = driverType == DraviNexConstants.KBluetoothLowEnergyDriver;

            return await DownloadSessionInternalAsync(sessionInfo, 4, isBle);
        }

        /// <summary>
        /// Retries pass isRetry true, so later attempts fetch one record at a time.
        /// </summary>
        public async Task<Session> DownloadSessionInternalAsync(SessionMeta sessionInfo, int retries, bool isRetry)
        {
            try
            {
                // Set RS232 mode to X/A/T and switch to Data Mode
                await ScpChannel.GetAcknowledgementResponseAsync("ZA1", true, 3d);
                await ScpChannel.GetAcknowledgementResponseAsync("ZE1", true, 3d);

                // Obtain model name
                var type = await ScpChannel.GetStringResponseAsync("ZN", true, 3d);
                if (type != "XRP" && type!="XRP2i" && type!="XRS") throw new InvalidDataException("Not XRP2/XRP2i or XRS!");

                int fileIndex = sessionInfo.FileIndex;

                // If the index is unknown, the whole session listing is downloaded again to
                // rebuild the cache. An index still missing afterwards makes the lookup below
                // throw, which counts as a failed attempt.
                if (!SessionCache.ContainsKey(fileIndex))
                {
                    SessionCache.Clear();
                    await DownloadMetaInformationAsync();
                }

                Session session = new Session
                {
                    Meta = sessionInfo,
                    CreatedAt = DateTime.UtcNow,
                    SessionData = new Table
                    {
                        Headers = new List<Header>(),
                        Rows = new List<Dictionary<Header, ValueType>>()
                    }
                };

                // Get headers
                var customHeaderResponse = await ScpChannel.GetStringResponseAsync("UO", true, 3d);
                var customHeaderName = customHeaderResponse.Split(',')[0].Trim();
                // "#" or an empty name falls back to "Custom".
                if (customHeaderName == "#" || customHeaderName == "") customHeaderName = "Custom"; // In case custom header was set to "#" or no custom

                // Include original EID and VID field for XRS
                var eidHeader = new Header("F0AEID", true);
                var vidHeader = new Header("F1AVID", true);
                var dateHeader = new Header("RDDDate", false); // NOTE: Can't "header-tag" headers!
                var timeHeader = new Header("RTTTime", false);
                var customHeader = new Header("F2A" + customHeaderName, false);
                session.SessionData.Headers.Add(eidHeader);
                if (type == "XRS") session.SessionData.Headers.Add(vidHeader);
                session.SessionData.Headers.Add(dateHeader);
                session.SessionData.Headers.Add(timeHeader);
                if (type == "XRS") session.SessionData.Headers.Add(customHeader);

                int startRecord = SessionCache[fileIndex];
                // Example: start 100 with 12 records gives end 111, fetched as 100-104, 105-109,
                // then 110-111.
                int endRecord = startRecord + sessionInfo.NumberOfRecords - 1;

                // XRP can get up to 20 records at a time
                // But it can also send garbage or time out, at least on Android
                // So, grab just 5 records at a time.
                // On retries and over Bluetooth LE we lock to just 1 record per packet.
                int kStep = isRetry ? 1 : 5;

                for (int i = startRecord; i <= endRecord; i += kStep)
                {
                    int nRecordsToGet = endRecord - i + 1;
                    if (nRecordsToGet > kStep) nRecordsToGet = kStep;

                    var getRecordsCommand = $"DL{i},{nRecordsToGet}";
                    
                    var getRecordsResponse = await ScpChannel.GetStringResponseAsync(getRecordsCommand, true, 3d);
                    // Strips only one trailing semicolon. The reply must still split into exactly
                    // the requested records, or the row count check fails.
                    if (getRecordsResponse.EndsWith(";"))
                    {
                        // What it's returning sometimes is a string terminated with a double semi colon 
                        getRecordsResponse = getRecordsResponse.Substring(0, getRecordsResponse.Length - 1);
                    }

                    var records = getRecordsResponse.Split(';').ToList();

                    var first = true;
                    foreach (var r in records)
                    {
                        var fields = r.Split(',').ToList();

                        // Only the first record in a reply carries the file number. Later records
                        // have five fields, so the session's own index is put in front to line up
                        // the field positions.
                        if (fields.Count() == 5 && !first)
                        {
                            // Our fake injected header
                            fields.Insert(0, $"{fileIndex}");
                        }

                        first = false;

                        // Sometimes the packet is garbled with extra 00 around EID, e.g. UL10,XRP,V2.34,MAR14'\x9C'\x00\x00\x00\x00237CE465,2350,2014-03-23,10:01:03
                        // We need to ensure data returned is indeed from same session and  same file name
                        var file = fields[0];
                        var eid = fields[1];
                        var vid = fields[2];
                        var date = ValidateDate(fields[3]);
                        var time = ValidateTime(fields[4]);
                        // Needs six fields; a shorter or garbled record throws, and the attempt is
                        // retried.
                        var custom = fields[5];

                        // FW v2.36 changed block protocol behaviour to be global from FW v2.36. when only XRS dataset is present:
                        // single session DWC returned
                        // DL0,0
                        // [ 1,0011EADF,0045,2011-09-12,12:12:18;

                        // multiple session DWC returned:
                        // DL27141,0
                        // [ 1,0011EADF,0045,2011-09-12,12:12:18;2,0011EADF,0048,2011-09-12,14:39:04;

                        // [ 1,0011EADF,0045,2011-09-12,12:12:18;
                        // There is no way to reset the file number counter to 0 on XRP2, so need to deal with this case separately
                        if ((type == "XRP" || type == "XRP2i") && int.Parse(file) != fileIndex)
                        {

                            throw new InvalidOperationException($"File index mismatch: {fileIndex} vs. '{r}'");
                        }

                        var newRow = new Dictionary<Header, ValueType>();
                        newRow[eidHeader] = new ValueType(eid, DataType.Alphanumeric);
                        if (type == "XRS") newRow[vidHeader] = new ValueType(vid, DataType.Alphanumeric);
                        newRow[dateHeader] = new ValueType(date, DataType.Date);
                        newRow[timeHeader] = new ValueType(time, DataType.Time);
                        if (type == "XRS") newRow[customHeader] = new ValueType(custom, DataType.Alphanumeric);
                        session.SessionData.Rows.Add(newRow);
                    }
                }

                // A short or extra reply anywhere is caught here, and the whole session download
                // is retried.
                if (session.SessionData.Rows.Count() != sessionInfo.NumberOfRecords)
                {
                    throw new InvalidOperationException(
                        $"session row count mis-match:  {session.SessionData.Rows.Count()} vs {sessionInfo.NumberOfRecords}");
                }

                return session;
            }
            catch (Exception)
            {
                if (retries > 0) return await DownloadSessionInternalAsync(sessionInfo, retries - 1, true);
                throw;
            }
        }

        // XRP2i reports bad dates, e.g. will will report "20a0-01-02". Replace them with a default value.
        private string ValidateDate(string date)
        {

            DateTime dateTime;

            var success = DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture,
                                DateTimeStyles.None, out dateTime);

            if (success)
                return date;
            else
                return "2000-01-01";
        }

        /// <summary>
        /// A time that does not parse as HH:mm:ss is replaced with 00:00:00.
        /// </summary>
        private string ValidateTime(string time)
        {
            DateTime timeTime;

            var success = DateTime.TryParseExact(time, "HH:mm:ss", CultureInfo.InvariantCulture,
                                DateTimeStyles.None, out timeTime);

            if (success)
                return time;
            else
                return "00:00:00";
        }

        private async Task<string> GetSerialNumberAsync(string model)
        {
            // The CRC flag is put back in finally, so the relaxed check applies to this one
            // command even if the call throws.
            var original = ScpChannel.BrokenCrcInResponses;

            try
            {
                // XRP2i does not use correct checksum in its response
                if (model == "XRP2i") ScpChannel.BrokenCrcInResponses = true;

                var serialNumber = await ScpChannel.GetStringResponseAsync("VS", true, 3d);
                return serialNumber.Replace("\0", ""); // Device sends some 0s at end, which we don't want.
            }
            finally
            {
                if (model == "XRP2i") ScpChannel.BrokenCrcInResponses = original;
            }
        }

        /// <summary>
        /// Only a failure of the model query counts as incompatible. A failure after that still
        /// reports compatible, just without any info.
        /// </summary>
        public override async Task<(bool success, ExtraMetaInfo extraMetaInfo)> IsCompatiblePhysicalDeviceConnected()
        {
            var isCompatible = false;
            var name = "";
            try
            {
                name = await ScpChannel.GetStringResponseAsync("ZN", true, 1); // ZN returns device type
                isCompatible = name == "XRP" || name == "XRP2i" || name == "XRS";
            }
            catch { }

            if (!isCompatible) return (false, null);

            try
            {
                var serialNumber = await GetSerialNumberAsync(name);
                var fwv = await ScpChannel.GetStringResponseAsync("VA", true, 3d);

                var info = new ExtraMetaInfo
                {
                    SerialNumber = serialNumber,
                    DeviceName = name,
                    FirmwareVersion = fwv
                };

                return (true, info);
            }
            catch
            {
                // If we're not logged in, this will fail, but we're still compatible.
                return (true, null);
            }
        }
    }

    /// <summary>
    /// Holds a record position together with its raw record text.
    /// </summary>
    public class XrpSessionRecord
    {
        public int Index { get; set; }

        public string Record { get; set; }
    }
}
