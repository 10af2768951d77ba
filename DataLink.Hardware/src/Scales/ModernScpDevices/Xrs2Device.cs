/*
 * Talks to a scale over an SCP command channel: it checks whether the connected device answers as
 * a compatible reader, lists the sessions stored on it, and downloads one session as a table of
 * typed values. The compatibility probe first detects whether response CRCs are broken and stores
 * that on the channel so later replies are read in the right mode. A session download needs the
 * meta listing to have run first, because it checks that the metas field is set. Both downloads
 * retry by calling themselves with a smaller counter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scp;
using NLog;

namespace DataLink.Hardware.Scales.ModernScpDevices
{
    public class Xrs2Device : ScpBasedDevice
    {

        /// <summary>
        /// Asks the channel up to five times whether response CRCs are broken, probing with "ZN"
        /// and expecting "3000". An attempt that throws moves on to the next try, and one that
        /// returns ends the loop. If all five throw, the result stays false.
        /// </summary>
        async Task<bool> CheckForBrokenCrcInResponsesWithRetriesAsync(IScpChannel scpChannel)
        {
            var hasBrokenCrc = false;
            for (var retry = 0; retry < 5; ++retry)
            {
                try
                {
                    hasBrokenCrc = await scpChannel.CheckForBrokenCrcInResponsesAsync("ZN", "3000", 1d);
                }
                catch
                {
                    continue;
                }
                break;
            }

            return hasBrokenCrc;
        }

        /// <summary>
        /// The device is compatible only when "ZN" returns "3000" and the comma-separated "ZF"
        /// reply contains "Reader". Any exception during the probe counts as not compatible. When
        /// the device is compatible but its identity queries fail, the caller still gets true, with
        /// null info.
        /// </summary>
        public override async Task<ValueTuple<bool, ExtraMetaInfo>> IsCompatiblePhysicalDeviceConnected()
        {
            var isCompatible = false;
            var name = "";

            try
            {
                var hasBrokenCrc = await CheckForBrokenCrcInResponsesWithRetriesAsync(scpChannel);
                // This is set before "ZN" is read, so that query and the ones after it use the
                // detected CRC mode.
                scpChannel.BrokenCrcInResponses = hasBrokenCrc;
                name = await scpChannel.GetStringResponseAsync("ZN", true, 1d);
                isCompatible = name == "3000" && (await scpChannel.GetStringResponseAsync("ZF", true, 1d)).Split(',').Contains("Reader");
            }
            catch
            {
                /* pass */
            }
            
            if (!isCompatible)
            {
                // Puts the flag back to false, so a failed probe leaves the channel in the default
                // CRC mode.
                scpChannel.BrokenCrcInResponses = false;
                return (false, null);
            }

            try
            {
                var info = new ExtraMetaInfo
                {
                    SerialNumber = await scpChannel.GetStringResponseAsync("VS"),
                    DeviceName = await scpChannel.GetStringResponseAsync("ZI"),
                    FirmwareVersion = await scpChannel.GetStringResponseAsync("VA"),
                };

                return (true, info);
            }
            catch
            {
                return (true, null);
            }
        }

        public override async Task<HashSet<SessionMeta>> DownloadMetaInformationAsync(ExtraMetaInfo extraMetaInfo = null)
        {
            // A retry count of four allows up to five attempts in total.
            return await DownloadMetaInformationInternalAsync(extraMetaInfo, 4);
        }

        /// <summary>
        /// Sends setup acknowledgements, reads the device type, firmware, serial and date format,
        /// and lists session ids. It then queries each session's start date, record count and file
        /// name. The FLN count must match the number of listed ids. Any exception, including the
        /// validation throws, restarts the whole attempt while retries remain, and the last failure
        /// is rethrown.
        /// </summary>
        public async Task<HashSet<SessionMeta>> DownloadMetaInformationInternalAsync(ExtraMetaInfo extraMetaInfo, int retries)
        {
            try
            {
                // Cleared on every attempt so a retry does not add entries twice;
                // DownloadSessionAsync refuses to run while this is null.
                metas = new List<SessionMeta>();

                var dateFormat = "yyyy-MM-dd";
                
                await scpChannel.GetAcknowledgementResponseAsync("ZA1");
                await scpChannel.GetAcknowledgementResponseAsync("ZE1");

                await scpChannel.GetAcknowledgementResponseAsync("TTSBP_ON,50");

                var type = await scpChannel.GetStringResponseAsync("ZI");
                var firmwareVersion = await scpChannel.GetStringResponseAsync("VA");
                var serialNumber = await scpChannel.GetStringResponseAsync("VS");
                var dateFormatIndex = await scpChannel.GetStringResponseAsync("SSDF");
                // SSDF "1" means day first, "2" means month first and "3" means year-month-day.
                // Any other reply throws, which uses up one retry.
                switch (dateFormatIndex)
                {
                    case "1":
                        dateFormat = "dd/MM/yyyy";
                        break;
                    
                    case "2":
                        dateFormat = "MM/dd/yyyy";
                        break;
                    
                    case "3":
                        dateFormat = "yyyy-MM-dd";
                        break;
                    
                    default:
                        throw new Exception("Invalid date format from SSDF");
                }

                // Only XRS2 and SRS2 pass. Other types throw InvalidDataException, which the catch
                // below also retries.
                if (type != "XRS2" && type != "SRS2") throw new InvalidDataException($"The {type} is not an XRS2/SRS2!");

                await scpChannel.GetAcknowledgementResponseAsync("FGDD");

                var sessionIds = new List<string>();
                // FL returns one session id per call, and an empty reply ends the listing.
                while (true)
                {
                    var id = await scpChannel.GetStringResponseAsync("FL", true, 1d);
                    if (id == "")
                    {
                        break;
                    }

                    sessionIds.Add(id);
                }

                foreach (var id in sessionIds)
                {
                    var startDate = await scpChannel.GetStringResponseAsync("FPDA" + id);
                    var numberOfRecords = await scpChannel.GetStringResponseAsync("FPNR" + id);
                    var fileName = await scpChannel.GetStringResponseAsync("FPNA" + id);
                    
                    // A blank serial becomes "0" and the end time stays null. The id and record
                    // count must parse as integers, or the attempt fails.
                    metas.Add(new SessionMeta()
                    {
                        DeviceSerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber,
                        DeviceModel = type,
                        DeviceFirmwareVersion = firmwareVersion,
                        StartTimestamp = DateTime.ParseExact(startDate, dateFormat, CultureInfo.InvariantCulture),
                        EndTimestamp = null,
                        FileIndex = int.Parse(id),
                        NumberOfRecords = int.Parse(numberOfRecords),
                        FileName = fileName,
                        DeviceMacAddress = channel.Device.SerialNumber
                    });
                }

                var nSessions = await scpChannel.GetStringResponseAsync("FLN", true, 1d);

                // Catches a listing that was cut short: for example, FLN "7" with six listed ids
                // throws and retries.
                if (int.Parse(nSessions) != metas.Count)
                {
                    throw new Exception($"FLN returned {nSessions}, which does not equal metas count of {metas.Count}.");
                }

                // Sessions with zero records are dropped here, so NumberOfSessionsInDevice counts
                // only the non-empty ones.
                var result = new HashSet<SessionMeta>(metas.Where(m => m.NumberOfRecords > 0));
                if (extraMetaInfo != null)
                {
                    extraMetaInfo.NumberOfSessionsInDevice = result.Count();
                    extraMetaInfo.SerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber;
                    extraMetaInfo.DeviceName = string.IsNullOrWhiteSpace(type) ? "XRS2 family" : type;
                    extraMetaInfo.FirmwareVersion = string.IsNullOrWhiteSpace(firmwareVersion) ? "unknown" : firmwareVersion;
                }

                return result;
            }
            catch (Exception e)
            {
                // With four passed in from the public method, this recursion makes at most five
                // attempts, and extraMetaInfo is passed along unchanged.
                if (retries > 0) return await DownloadMetaInformationInternalAsync(extraMetaInfo, retries - 1);
                throw e;
            }
        }

        public override async Task<Session> DownloadSessionAsync(SessionMeta sessionInfo)
        {
            // Empty sessions are rejected at the start; the meta listing leaves them out as well.
            if (sessionInfo.NumberOfRecords == 0) throw new InvalidDataException("No records in session is not supported.");
            return await DownloadSessionAsync(sessionInfo, null, 4);
        }

        public string NormalizeVersion(string version) {
            var arr = version.Split('.').Select(n => n.PadLeft(6, '0')).ToArray();
            return string.Join(".", arr);
        }
        /// <summary>
        /// True when the padded version is equal to or greater than 1.3.2.1124.
        /// </summary>
        public bool IsDorviLinSupported(string versionNumber) {
            return String.Compare(NormalizeVersion(versionNumber), NormalizeVersion("1.3.2.1124")) >= 0;
        }

        /// <summary>
        /// Reads the file number currently selected on the device (FF) only on the first attempt
        /// and passes it through retries. The final FF then selects that original file again, even
        /// if a failed attempt left a different file selected.
        /// </summary>
        public async Task<Session> DownloadSessionAsync(SessionMeta sessionInfo, int? originalUserInterfaceFileNumber, int retries)
        {
            if (metas == null) throw new InvalidDataException("Please download the meta information from the device before downloading a single session");
            fnCommand = "FN5";

            scpChannel.IsScpCommandResponsePipeliningBrokenOnDevice = true;

            try
            {
                await scpChannel.GetAcknowledgementResponseAsync("FGDD");
                var userInterfaceFileNumber = await scpChannel.GetStringResponseAsync("FF");
                if (!originalUserInterfaceFileNumber.HasValue) originalUserInterfaceFileNumber = Convert.ToInt32(userInterfaceFileNumber);

                var extraDorviLinFields = new List<KeyValuePair<string, string>>();

                // The FPXF reply alternates keys and values: "A,1,B,2" gives the pairs (A,1) and
                // (B,2). An odd number of items discards the whole reply, and pairs with a blank
                // key are skipped.
                if (IsDorviLinSupported(sessionInfo.DeviceFirmwareVersion)) {
                    string extraDorviLinFieldsResponse = await scpChannel.GetStringResponseAsync("FPXF" + sessionInfo.FileIndex);
                    List<string> fields = extraDorviLinFieldsResponse.Split(',').ToList();
                    if (fields.Count > 0) {
                        if (fields.Count % 2 == 0) { // fields should be even
                            for (int i = 0; i < fields.Count; i += 2) {
                                if (fields[i].Trim() != "") extraDorviLinFields.Add(new KeyValuePair<string, string>(fields[i].Trim(), fields[i + 1].Trim()));
                            }
                        }
                    }
                }
                
                await scpChannel.GetAcknowledgementResponseAsync("FF" + sessionInfo.FileIndex);

                var headers = new List<Header>();
                string headerField;
                // FH returns one header field per call until it gives an empty reply. Fields
                // starting with "RTA" get the prefix "RTT" instead, so "RTA5" becomes "RTT5".
                while ((headerField = await scpChannel.GetStringResponseAsync("FH", responseRequired: false)) != "")
                {
                    if (headerField.StartsWith("RTA")) headerField = "RTT" + headerField.Substring(3);
                    headers.Add(new Header(headerField, false));
                }

                await scpChannel.GetAcknowledgementResponseAsync("FD");
                // The record count from FE must equal the count from the meta listing; a mismatch
                // throws and is retried.
                var numberOfRecords = int.Parse(await scpChannel.GetStringResponseAsync("FE"));
                if (sessionInfo.NumberOfRecords != numberOfRecords)
                    throw new InvalidDataException($"{{FE}} result does not correspond to the meta row count: {numberOfRecords} != {sessionInfo.NumberOfRecords}");

                foreach (var header in headers)
                {
                    // Only ids starting with 'F' can be id columns. For those, SLFI is sent with
                    // the rest of the id, and a reply of "1" marks the header as an id; all other
                    // headers get false.
                    header.IsId = header.FieldId[0] == 'F' && await scpChannel.GetStringResponseAsync("SLFI" + header.FieldId.Substring(1)) == "1";
                }
                
                // Custom field definitions are loaded once and reused by later downloads on this
                // instance.
                if (CustomFieldsDefinitions == null && headers.Any(h => h.DataType == DataType.Custom))
                {
                    CustomFieldsDefinitions = await LoadCustomFieldDefinitionsAsync(headers);
                }

                // Sends every field id joined by commas, such as "F1,RTT5". Aggregate throws on an
                // empty header list, which fails the attempt.
                await scpChannel.GetAcknowledgementResponseAsync("FI" + headers.Select(h => h.FieldId).Aggregate((l, r) => l + "," + r));

                var rows = new List<string[]>();
                int rowCount = 0;
                bool useMultiRecordDownload = true;
                // Fetches records in pages starting at the current row count. Whether multi-record
                // mode is used follows what the previous page reported. An empty page stops the
                // loop, and the row count check below then fails.
                while (rowCount < numberOfRecords)
                {
                    ScpBasedDevice.DownloadRecordsResult response = await DownloadRecordsAsync(rowCount, useMultiRecordDownload);
                    rows.AddRange(response.Rows.Select(row => row.Split(',')));
                    rowCount += response.Rows.Count;
                    useMultiRecordDownload = response.CanUseMultiRecordDownload;

                    if (response.Rows.Count == 0)
                    {
                        break;
                    }
                }

                if (rows.Count != numberOfRecords) throw new InvalidDataException($"{{FE}} result does not correspond to the actual row count: {numberOfRecords} != {rows.Count}");
                
                // The first column is a counter modulo 10: twelve rows must begin 0 through 9,
                // then 0 and 1. The counter column is removed after this check.
                if (!Enumerable.Range(0, rows.Count()).Select(e => e % 10).SequenceEqual(rows.Select(r => int.Parse(r[0]))))
                    throw new InvalidDataException("Scale checksum column mismatch (first column % 10)");

                rows = rows.Select(row => row.Skip(1).ToArray()).ToList();

                // After the counter is removed, each row must hold exactly one value per header.
                foreach (var row in rows)
                    if (row.Count() != headers.Count)
                        throw new InvalidDataException(
                            $"Row: {row.Aggregate("", (l, r) => l + "," + r)} has a wrong number of records, does not match the header: {string.Join(",", headers)}");

                ConvertCustomFieldsFromNumericToTextual(rows, headers, CustomFieldsDefinitions);

                // Extra fields become new headers numbered after the highest "C" header. If that
                // header's RawFormat starts "C2", the new headers are "C3A<key>", "C4A<key>" and
                // so on, and every row gets the same value for each key. Without any "C" header,
                // numbering starts at 0.
                if (extraDorviLinFields.Count > 0) {
                    var lastSessionField = headers.Where(h => h.RawFormat.StartsWith("C")).OrderByDescending(h => h.RawFormat).FirstOrDefault();
                    int index = lastSessionField != null ? int.Parse(lastSessionField.RawFormat.Substring(1, 1)) + 1 : 0;
                    List<List<string>> dratarexRows = rows.Select(row => row.ToList()).ToList();
                    foreach (var kvp in extraDorviLinFields) {
                        var header = new Header($"C{index++}A{kvp.Key}", false);
                        headers.Add(header);
                        foreach (var row in dratarexRows) {
                            row.Add(kvp.Value);
                        }
                    }
                    rows = dratarexRows.Select(row => row.ToArray()).ToList();
                }
                
                // Selects again the file number read on the first attempt.
                await scpChannel.GetAcknowledgementResponseAsync($"FF{originalUserInterfaceFileNumber}");

                // Each row becomes a dictionary from header to value, with the values paired to
                // headers by position and typed by the header's DataType.
                var session = new Session()
                {
                    Meta = sessionInfo,
                    SessionData = new Table()
                    {
                        Headers = headers,
                        Rows = rows.Select(row => 
                                   headers.Zip(row, (h, v) => new { Header = h, Value = new Scales.DataModel.ValueType(v, h.DataType) } )
                                          .ToDictionary(x => x.Header, x => x.Value)).ToList()
                    },
                    CreatedAt = DateTime.UtcNow
                };

                return session;
            }
            catch (Exception e)
            {
                // Retries only while the device is still connected; otherwise the exception is
                // rethrown.
                if (retries > 0 && channel.Device.IsConnected) return await DownloadSessionAsync(sessionInfo, originalUserInterfaceFileNumber, retries - 1);
                throw e;
            }
        }
    }
}
