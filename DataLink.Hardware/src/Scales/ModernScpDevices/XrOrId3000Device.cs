/*
 * Reads identity and per-session metadata from a 3000-family device through the inherited
 * scpChannel. It batches identity queries, maps the model code and date-format index, lists
 * session ids by repeating "FL" until an empty reply, then asks each session's name, start, end
 * and record count. Results refill the shared metas list and, when given, an ExtraMetaInfo; any
 * failure restarts the whole read. A separate check accepts a device reporting "3000" without
 * "Reader" in its feature list, then tries to read its serial and firmware.
 */
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Utilities;
using DataLink.Hardware.Scp;
using System;
using System.Collections.Generic;

using System.Linq;
using System.Threading.Tasks;
using System.Globalization;
using System.IO;

using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.Hardware.Scales.ModernScpDevices
{
    public class XrOrId3000Device : EziWeigh7iDevice
    {
        public override async Task<HashSet<SessionMeta>> DownloadMetaInformationInternalAsync(ExtraMetaInfo extraMetaInfo, int retries)
        {
            try
            {
                var dateFormat = "yyyy-MM-dd";
                var deviceModel = "XR3000";
                // A fresh list on every attempt keeps a retried read from adding sessions twice.
                metas = new List<SessionMeta>();
                // Replies arrive in command order; the "ZA1" and "ZE1" replies at indexes 0 and 1
                // are not read here.
                var responses = (await scpChannel.GetMultipleCommandResponseWithFallbackAndRetryAsync(new List<string> { "ZA1", "ZE1", "ZN", "VA", "VS", "SSDF", "VM" }, 10)).ToArray();

                var type = responses[2];
                if (type != "3000") throw new System.IO.InvalidDataException("Not a 3000!");

                var firmwareVersion = responses[3];
                var serialNumber = responses[4];
                var dateFormatIndex = responses[5];
                var modelCode = responses[6];

                // Codes "13", "14" and any unknown code all give "XR3000".
                switch (modelCode)
                {
                    case "6":
                        deviceModel = "JR3000";
                        break;
                    case "8":
                        deviceModel = "SR3000";
                        break;
                    case "13":
                        deviceModel = "XR3000";
                        break;
                    case "7":
                        deviceModel = "ID3000";
                        break;
                    case "14":
                        deviceModel = "XR3000";
                        break;
                    default:
                        deviceModel = "XR3000";
                        break;
                }

                // Turns the SSDF index into a .NET pattern; an unknown index throws, which the
                // outer catch treats as a failed attempt and retries.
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
                    case "4":
                        dateFormat = "dd-MM-yyyy";
                        break;
                    default:
                        throw new Exception("Invalid date format from SSDF");
                }

                // 3000 family will not respond with File count if the ZA and ZE printers are not installed.
                // must enumerate until we get null or empty result.
                var nonEmptyFileIds = new List<int>();
                // Each "FL" reply is one session id; a non-numeric reply makes Int32.Parse throw
                // and restarts the read.
                while (true)
                {
                    var fileId = await scpChannel.GetStringResponseAsync("FL", false, 3);
                    if (fileId == "") { break; }
                    nonEmptyFileIds.Add(Int32.Parse(fileId));
                }

                foreach (var id in nonEmptyFileIds)
                {
                    // not all of these commands may be supported depending on the device firmware version and whether the printers are installed
                    var fileDetails = (await scpChannel.GetMultipleCommandResponseWithFallbackAndRetryAsync(new List<string> { $"FPNA{id}", $"FPDA{id}", $"FPST{id}", $"FPED{id}", $"FPET{id}", $"FPNR{id}" }, 10)).ToArray();

                    var sessionName = fileDetails[0];
                    var startDate = fileDetails[1];
                    var startTime = fileDetails[2];
                    // Times are four digits with no separator, so with index "1" the pattern is
                    // "dd/MM/yyyy HHmm" and a time of "0930" parses as 09:30.
                    var startDateTime = DateTime.ParseExact(startDate + " " + startTime, dateFormat + " HHmm", CultureInfo.InvariantCulture);

                    var endDate = fileDetails[3];
                    var endTime = fileDetails[4];
                    var endDateTime = DateTime.ParseExact(endDate + " " + endTime, dateFormat + " HHmm", CultureInfo.InvariantCulture);

                    var nRecords = Int32.Parse(fileDetails[5]);
                    // DeviceMacAddress comes from the hardware channel's device rather than a
                    // protocol reply, and a blank serial number is stored as "0".
                    var sm = new SessionMeta
                    {
                        DeviceFirmwareVersion = firmwareVersion,
                        DeviceModel = deviceModel,
                        DeviceSerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber,
                        FileIndex = id,
                        FileName = sessionName,
                        StartTimestamp = startDateTime,
                        EndTimestamp = endDateTime,
                        NumberOfRecords = nRecords,
                        DeviceMacAddress = Channel.Device.SerialNumber
                    };
                    metas.Add(sm);
                }

                // Blank values are replaced with "0", "3000 family" and "unknown" for serial, name
                // and firmware.
                if (extraMetaInfo != null)
                {
                    extraMetaInfo.NumberOfSessionsInDevice = metas.Count;
                    extraMetaInfo.SerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber;
                    extraMetaInfo.DeviceName = string.IsNullOrWhiteSpace(type) ? "3000 family" : type;
                    extraMetaInfo.FirmwareVersion = string.IsNullOrWhiteSpace(firmwareVersion) ? "unknown" : firmwareVersion;
                }
                return new HashSet<SessionMeta>(metas);
            }
            catch (Exception e)
            {
                // A retry restarts from the identity queries; once retries reaches zero the last
                // exception is thrown.
                if (retries > 0)
                    return await DownloadMetaInformationInternalAsync(extraMetaInfo, retries - 1);
                throw e;
            }
        }
        /// <summary>
        /// Errors in the first stage are swallowed, so a failed query gives (false, null). A
        /// compatible device still returns true, but with null info, if reading serial or firmware
        /// fails.
        /// </summary>
        public override async Task<(bool, ExtraMetaInfo)> IsCompatiblePhysicalDeviceConnected()
        {
            var isCompatible = false;
            var name = "";
            try
            {
                name = await scpChannel.GetStringResponseAsync("ZN", true, 1);
                // "ZF" is sent only when the name is "3000"; its reply is split on commas and any
                // entry exactly "Reader" rejects the device.
                isCompatible = name == "3000" && !(await scpChannel.GetStringResponseAsync("ZF", true, 1)).Split(',').Contains("Reader");
            }
            catch { }

            if (!isCompatible)
                return (false, null);

            try
            {
                var info = new ExtraMetaInfo
                {
                    SerialNumber = await scpChannel.GetStringResponseAsync("VS", true, 3),
                    DeviceName = name,

                    FirmwareVersion = await scpChannel.GetStringResponseAsync("VA", true, 3)
                };
                return (true, info);
            }
            catch
            {
                return (true, null);
            }
        }
    }
}
