using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.DataModel.Exceptions;
using DataLink.Hardware.Scales.Helpers;
using Nito.AsyncEx;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using PCLStorage;
using System.Threading.Tasks;
using DataLink.CrossCutting.GenericExtensions;
using Xamarin.Essentials;
using static DataLink.Hardware.Scales.Helpers.Tools;

namespace DataLink.Hardware.Scales.ModernScpDevices
{
    /// <summary>
    /// Firmware version: "V1.05g17", serial number: "100000367"
    /// </summary>
    public class EziWeigh7iDevice : ScpBasedDevice
    {
        private bool IsEziWeighOrWow2Model(string modelFromZN)
        {
            return modelFromZN.StartsWith("EziWeigh") || modelFromZN == "WOW2";

        }

        public override async Task<HashSet<SessionMeta>> DownloadMetaInformationAsync(ExtraMetaInfo extraMetaInfo = null)
        {
            return await DownloadMetaInformationInternalAsync(extraMetaInfo, retries: 4);
        }

        public async override Task PlayMusic()
        {
            // assuming 440 Hz for the commented sheet music below at speed tempo/32 -> note is 32 by default
            double step = Math.Pow(2.0, 1.0 / 12.0);
            // Note length in ms is fraction × 60 / tempo × 1000. With tempo 32 a quarter lasts
            // 0.25 × 60 / 32 × 1000 = 468 ms after truncation.
            double tempo = 32;
            double pause = 0;

            Dictionary<Lengths, double> LengthFractions = new Dictionary<Lengths, double>
            {
                { Lengths.Full, 1 },
                { Lengths.Half, 1.0/2.0 },
                { Lengths.HalfWithDot, 1.0/2.0+1.0/4.0 },
                { Lengths.Quarter, 1.0/4.0 },
                { Lengths.QuarterWithDot, 1.0/4.0+1.0/8.0 },
                { Lengths.Eight, 1.0/8.0 },
                { Lengths.EightWithDot, 1.0/8.0+1.0/16.0 },
                { Lengths.Sixteenth, 1.0/16.0 },
                { Lengths.SixteenthWithDot, 1.0/16.0+1.0/32.0 },
            };
            // Each semitone multiplies the pitch by 2^(1/12) around A = 440. G is two steps down,
            // 440 / 1.1225 ≈ 392, sent to the device as 391 after truncation to int.
            Dictionary<Heights, double> PitchFrequencies = new Dictionary<Heights, double>
            {
                { Heights.A, 440 },
                { Heights.Ais, 440*step },
                { Heights.B, 440*step*step },
                { Heights.Cup, 440*step*step*step },
                { Heights.CisUp, 440*Math.Pow(step, 4) },
                { Heights.Dup, 440*Math.Pow(step, 5) },
                { Heights.DisUp, 440*Math.Pow(step, 6) },
                { Heights.Eup, 440*Math.Pow(step, 7) },
                { Heights.Fup, 440*Math.Pow(step, 8) },
                { Heights.FisUp, 440*Math.Pow(step, 9) },
                { Heights.Gup, 440*Math.Pow(step, 10) },
                { Heights.Gis, 440/step },
                { Heights.G, 440/(step*step) },
                { Heights.Fis, 440/(step*step*step) },
                { Heights.F, 440/Math.Pow(step, 4) },
                { Heights.E, 440/Math.Pow(step, 5) },
                { Heights.Dis, 440/Math.Pow(step, 6) },
                { Heights.D, 440/Math.Pow(step, 7) },
                { Heights.Cis, 440/Math.Pow(step, 8) },
                { Heights.C, 440/Math.Pow(step, 9) },
                { Heights.Pause, 0 }
            };

            // D-E-F-G-A-B-C (small octave)
            // Am ... /4, /2, ./4, /8
            // +7 semitones
            // 220/2^(7/12) = 146,83238396 (octave - half frequency)
            await scpChannel.GetAcknowledgementResponseAsync("ZA1", false, 3); // enter music mode

            // G-G-G./8-Eb-Ab^/16-G^/4-Eb./8-Ab^/16(high, piano, dying)-/2-D^-D^-D^./8-Db^./8-Ab^/16-
            //Dis^/4-Eb./8-Ab^/16-/2-G^/4-G^/4-G./8-Gb./8-F^/16-E^/16-Eb^/16-/8-E^/8-./8-G#/8-C#^/4-
            //C^./8-B^/16-A^/16-G#^/8-./8-Eb/8-F#/4-Eb./8-F#/16-Ab^/4-G./8-Ab^/16-/2-Eb^/4-G^/4-G./8-
            //Gb./8-F^/16-E^/16-Eb^/16-/8-E^/8-./8-G#/8-C#^/4-C^./8-B^/16-A^/16-G#^/8-./8-Eb/8-F#/4-
            //Eb./8-F#./8-Bb/2-G~

            //7iDevice
            (string command, double delay) BuildBeepCommand(Lengths length, Heights height) => ($"BEEP{(int)(LengthFractions[length] * 60.0 / tempo * 1000.0)},{(int)PitchFrequencies[height]},{(int)(pause * 1000)},0,0,0,0", (int)(LengthFractions[length] * 60.0 / tempo * 1000.0) + (int)(pause * 1000));
            // The delay in each tuple equals the beep length plus the pause, so the next BEEP is
            // sent only after the previous note has finished.
            List<(string, double)> notes = new List<(string, double)>
            {
                BuildBeepCommand(Lengths.Quarter, Heights.G),
                BuildBeepCommand(Lengths.Quarter, Heights.G),
                BuildBeepCommand(Lengths.Quarter, Heights.G),
                BuildBeepCommand(Lengths.EightWithDot, Heights.Dis),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Ais),
                BuildBeepCommand(Lengths.Quarter, Heights.G),
                BuildBeepCommand(Lengths.EightWithDot, Heights.Dis),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Ais),
                BuildBeepCommand(Lengths.Half, Heights.G),
                BuildBeepCommand(Lengths.Quarter, Heights.Dup),
                BuildBeepCommand(Lengths.Quarter, Heights.Dup),
                BuildBeepCommand(Lengths.Quarter, Heights.Dup),
                BuildBeepCommand(Lengths.EightWithDot, Heights.DisUp),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Ais),
                BuildBeepCommand(Lengths.Quarter, Heights.Fis),
                BuildBeepCommand(Lengths.EightWithDot, Heights.Dis),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Ais),
                BuildBeepCommand(Lengths.Half, Heights.G),
                BuildBeepCommand(Lengths.Quarter, Heights.Gup),
                BuildBeepCommand(Lengths.EightWithDot, Heights.G),
                BuildBeepCommand(Lengths.Sixteenth, Heights.G),
                BuildBeepCommand(Lengths.Quarter, Heights.Gup),
                BuildBeepCommand(Lengths.EightWithDot, Heights.FisUp),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Fup),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Eup),
                BuildBeepCommand(Lengths.Sixteenth, Heights.DisUp),
                BuildBeepCommand(Lengths.Eight, Heights.Eup),
                BuildBeepCommand(Lengths.Eight, Heights.Pause),
                BuildBeepCommand(Lengths.Eight, Heights.Gis),
                BuildBeepCommand(Lengths.Quarter, Heights.CisUp),
                BuildBeepCommand(Lengths.EightWithDot, Heights.Cup),
                BuildBeepCommand(Lengths.Sixteenth, Heights.B),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Ais),
                BuildBeepCommand(Lengths.Sixteenth, Heights.A),
                BuildBeepCommand(Lengths.Eight, Heights.Ais),
                BuildBeepCommand(Lengths.Eight, Heights.Pause),
                BuildBeepCommand(Lengths.Eight, Heights.Dis),
                BuildBeepCommand(Lengths.Quarter, Heights.Fis),
                BuildBeepCommand(Lengths.EightWithDot, Heights.Dis),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Fis),
                BuildBeepCommand(Lengths.Quarter, Heights.Ais),
                BuildBeepCommand(Lengths.EightWithDot, Heights.G),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Ais),
                BuildBeepCommand(Lengths.Half, Heights.Dup),
                BuildBeepCommand(Lengths.Quarter, Heights.Gup),
                BuildBeepCommand(Lengths.EightWithDot, Heights.G),
                BuildBeepCommand(Lengths.Sixteenth, Heights.G),
                BuildBeepCommand(Lengths.Quarter, Heights.Gup),
                BuildBeepCommand(Lengths.EightWithDot, Heights.FisUp),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Fup),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Eup),
                BuildBeepCommand(Lengths.Sixteenth, Heights.DisUp),
                BuildBeepCommand(Lengths.Eight, Heights.Eup),
                BuildBeepCommand(Lengths.Eight, Heights.Pause),
                BuildBeepCommand(Lengths.Eight, Heights.Gis),
                BuildBeepCommand(Lengths.Quarter, Heights.CisUp),
                BuildBeepCommand(Lengths.EightWithDot, Heights.Cup),
                BuildBeepCommand(Lengths.Sixteenth, Heights.B),
                BuildBeepCommand(Lengths.Sixteenth, Heights.Ais),
                BuildBeepCommand(Lengths.Sixteenth, Heights.A),
                BuildBeepCommand(Lengths.Eight, Heights.Ais),
                BuildBeepCommand(Lengths.Eight, Heights.Pause),
                BuildBeepCommand(Lengths.Eight, Heights.Dis),
                BuildBeepCommand(Lengths.Quarter, Heights.Fis),
                BuildBeepCommand(Lengths.EightWithDot, Heights.Dis),
                BuildBeepCommand(Lengths.Sixteenth, Heights.B),
                BuildBeepCommand(Lengths.Quarter, Heights.G),
                BuildBeepCommand(Lengths.EightWithDot, Heights.Dis),
                BuildBeepCommand(Lengths.Sixteenth, Heights.B),
                BuildBeepCommand(Lengths.Half, Heights.G),
            };

            foreach ((string command, double delay) in notes)
            {
                // Only the acknowledgement is awaited, so the device plays the note while the
                // delay below runs.
                await scpChannel.GetAcknowledgementResponseAsync(command, false, 3);
                await Task.Delay((int)delay);
            }
        }


        /// <summary>
        /// If this function throws a TimeoutException or another exception, it should be called again - retried - because most probably the device was not able sto respond to the specific query in time.
        /// This is known to happen after a couple of queries, so this self-retry function exists.
        /// </summary>
        public virtual async Task<HashSet<SessionMeta>> DownloadMetaInformationInternalAsync(ExtraMetaInfo extraMetaInfo, int retries)
        {
            try
            {
                await scpChannel.GetAcknowledgementResponseAsync("ZA1", responseRequired: true, timeoutInS: 3.0); // enter music mode
                await scpChannel.GetAcknowledgementResponseAsync("ZE1", responseRequired: true, timeoutInS: 3.0); // needed by the command "BEEP" for playing music
                string type = await scpChannel.GetStringResponseAsync("ZN", responseRequired: true, timeoutInS: 3.0);
                if (!IsEziWeighOrWow2Model(type) && type != "3000")
                    throw new InvalidDataException("Not EziWeigh or 3000 or WOW2!");
                fnCommand = "FN5";
                // EziWeigh and WOW2 models give their serial number through "TTCSER". A "3000"
                // gives it through "VS".
                string serialNumber = await scpChannel.GetStringResponseAsync(IsEziWeighOrWow2Model(type) ? "TTCSER" : "VS", responseRequired: true, timeoutInS: 3.0); // this also switches to "File Upload mode" so we can get {FF} value and such
                string firmwareVersion = await scpChannel.GetStringResponseAsync("VA", responseRequired: true, timeoutInS: 3.0); // read about {SL} that lists the into {FF}0)
                string userInterfaceFileType = await scpChannel.GetStringResponseAsync("FG", responseRequired: true, timeoutInS: 3.0);
                string pageName = "FD";
                await scpChannel.GetAcknowledgementResponseAsync("FG" + pageName, responseRequired: true, timeoutInS: 3.0); // set {FG} to the "FD" page
                await scpChannel.GetAcknowledgementResponseAsync("FD", responseRequired: true, timeoutInS: 3.0); // start enumeration - i.e. scales system response will be with info of {FN} etc.
                string userInterfaceFileNumber = await scpChannel.GetStringResponseAsync("FF", responseRequired: true, timeoutInS: 3.0); // this should be "M" or something, based on the SL list
                List<Header> headers = new List<Header>();
                // after calling the first get of the field {FH} it can be omitted because the scales write the contents of properties {H1} -> {HL}
                // until all properties have been delivered or the first empty response is received from the scales serially (i.e. without commands). Example: "AD,T,1,20,SITE,GE";
                // because of the timeout not throwing, we need to do it like this :(
                for (string headerField; (headerField = await scpChannel.GetStringResponseAsync("FH", responseRequired: false, timeoutInS: 3.0)) != ""; headers.Add(new Header(headerField, false)))
                { // parse the response to {FH}
                    // this is really simplified 
                }
                int numberOfRecords = Int32.Parse(await scpChannel.GetStringResponseAsync("FE", responseRequired: true, timeoutInS: 3.0)); // should be "477", "34" etc. These records will then be corresponding to {FN}s(ie. 1-477)
                // The field list is the header ids joined with commas, for example "FD,FT,ED".
                // Aggregate throws on an empty header list, and that throw leads to a retry.
                await scpChannel.GetAcknowledgementResponseAsync("FI" + headers.Select(h => h.FieldId).Aggregate((l, r) => l + "," + r), responseRequired: true, timeoutInS: 3.0); // this will reset the actual {FN} to 1 (i.e. index of the first record)
                List<string[]> rows = new List<string[]>();
                string rowField;
                try
                {
                    // An empty string is the only end marker, because a missing reply with
                    // responseRequired false comes back as "" and is not thrown.
                    while ((rowField = await scpChannel.GetStringResponseAsync(fnCommand, responseRequired: false, timeoutInS: 3.0)) != "")
                    { // parse the response to {FN}
                        foreach (string r in rowField.Split(new char[] { ';' }))
                        {
                            string[] row = r.Split(',').ToArray(); // this is not really a representation of a row because at this moment we get multiple fields separated by comma in a single {FN} response
                            // The column count must be the header count plus one leading sequence
                            // column. Throwing code "10" here sends parsing to the fallback path
                            // below, which re-reads everything with plain "FN".
                            if (row.Length != headers.Count + 1)
                                throw new ScaleException("10");
                            rows.Add(row);
                        }

                    }
                }
                catch (ScaleException e)
                {
                    if (e.Code == "10")
                    {
                        /* {FN} responses fail silently, meaning that when there are no {FN}s to return (for example only 1 row/record in the whole device) we will get no response, and only through a timeout exception can we detect this situation. That's why this parsing might appear odd.
                        | FN Response cannot be received when there's only one record in the device. When this command is issued (the second time after having already received the first record) the timeout
                        | is raised and the value in SV will be 10"
                        */
                        await scpChannel.GetAcknowledgementResponseAsync("FD", responseRequired: true, timeoutInS: 3.0);
                        rows.Clear();
                        // The fallback re-issues "FD" and clears any rows collected so far, so
                        // partial results from the failed "FN5" loop are never mixed with the
                        // re-read rows.
                        while ((rowField = await scpChannel.GetStringResponseAsync("FN", responseRequired: false, timeoutInS: 3.0)) != "")
                        { // parse the response to {FN}
                            rows.Add(rowField.Split(',').ToArray()); // this is not really a representation of a row because at this moment we get multiple fields separated by comma in a single {FN} response
                        }
                    }
                    else
                        throw e;
                }
                // happens after many failed attempts in a single program run
                catch (TimeoutException)
                {
                    // get synchronized - Ctrl+N responses "AC" to the device and "ACD" from the device
                    await scpChannel.Synchronise();
                    // reselect the needed starting point (basically retry the previous operation)
                    await scpChannel.GetAcknowledgementResponseAsync("FD", responseRequired: true, timeoutInS: 3.0);
                    // retry
                    rows.Clear();
                    // After a timeout the channel is resynchronised and enumeration restarts from
                    // "FD". Rows are cleared first so a partly read list is not counted twice.
                    while ((rowField = await scpChannel.GetStringResponseAsync("FN", responseRequired: false, timeoutInS: 3.0)) != "")
                    { // parse the response to {FN}
                        rows.Add(rowField.Split(',').ToArray()); // this is not really a representation of a row because at this moment we get multiple fields separated by comma in a single {FN} response
                    }
                }
                // validate result - check consecutive numbers of the first column in the row
                if (!Enumerable.Range(0, rows.Count()).Select(e => e % 10).SequenceEqual(rows.Select(r => int.Parse(r[0]))))
                    throw new InvalidDataException("Scale checksum column mismatch (first column % 10)");
                // remove the first column - it was serving its purpose
                rows = rows.Select(row => row.Skip(1).ToArray()).ToList();
                // filter other fields than our (custom) headers
                // we didn't really need to parse the {FH} responses because we need pretty much know all columns - displayed "headers" - beforehand: FD, FT, ED, ET, FN, FM, FI
                IEnumerable<Header> sd = headers.Where(h => h.DataType == DataType.Date && h.FieldId == "FD");
                IEnumerable<Header> st = headers.Where(h => h.DataType == DataType.Time && h.FieldId == "FT");
                IEnumerable<Header> ed = headers.Where(h => h.DataType == DataType.Date && h.FieldId == "ED");
                IEnumerable<Header> et = headers.Where(h => h.DataType == DataType.Time && h.FieldId == "ET");
                IEnumerable<Header> fn = headers.Where(h => h.DataType == DataType.Numeric && h.FieldId == "FN");
                IEnumerable<Header> fm = headers.Where(h => h.DataType == DataType.Alphanumeric && h.FieldId == "FM");
                IEnumerable<Header> cnt = headers.Where(h => h.DataType == DataType.Numeric && h.FieldId == "NR");
                // Every one of the seven fields must be present with the expected data type, or
                // the attempt fails. Only the first match of each is used.
                int startDateIndex = sd.Count() > 0 ? headers.IndexOf(sd.First()) : -1;
                int startTimeIndex = st.Count() > 0 ? headers.IndexOf(st.First()) : -1;
                int endDateIndex = ed.Count() > 0 ? headers.IndexOf(ed.First()) : -1;
                int endTimeIndex = et.Count() > 0 ? headers.IndexOf(et.First()) : -1;
                int fileIndexIndex = fn.Count() > 0 ? headers.IndexOf(fn.First()) : -1;
                int fileNameIndex = fm.Count() > 0 ? headers.IndexOf(fm.First()) : -1;
                int rowCountIndex = cnt.Count() > 0 ? headers.IndexOf(cnt.First()) : -1;
                if (startDateIndex == -1)
                    throw new InvalidDataException("Unable to find 'FD' field in headers: " + String.Join(",", headers));
                if (startTimeIndex == -1)
                    throw new InvalidDataException("Unable to find 'FT' field in headers: " + String.Join(",", headers));
                if (endDateIndex == -1)
                    throw new InvalidDataException("Unable to find 'ED' field in headers: " + String.Join(",", headers));
                if (endTimeIndex == -1)
                    throw new InvalidDataException("Unable to find 'ET' field in headers: " + String.Join(",", headers));
                if (fileIndexIndex == -1)
                    throw new InvalidDataException("Unable to find 'FN' field in headers: " + String.Join(",", headers));
                if (fileNameIndex == -1)
                    throw new InvalidDataException("Unable to find 'FM' field in headers: " + String.Join(",", headers));
                if (rowCountIndex == -1)
                    throw new InvalidDataException("Unable to find 'NR' field in headers: " + String.Join(",", headers));
                // validate we have the same number of records as with {FE}
                if (rows.Count != numberOfRecords)
                    throw new InvalidDataException("{FE} result does not correspond to the actual row count: " + numberOfRecords + " != " + rows.Count);
                foreach (var row in rows)
                    // validate we follow the definition
                    if (row.Length != headers.Count)
                        throw new InvalidDataException("Row: " + row.Aggregate((l, r) => l + "," + r) + " does not match the header: " + String.Join(",", headers));
                // Rows with an empty start or end date or time are dropped here, so metas can hold
                // fewer entries than {FE} reported even though the row count check above passed.
                metas = rows.
                    Where(row => row[startDateIndex].Length > 0 && row[startTimeIndex].Length > 0 && row[endTimeIndex].Length > 0 && row[endDateIndex].Length > 0).
                    Select(row => new SessionMeta
                    {
                        DeviceSerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber,
                        DeviceModel = type,
                        DeviceFirmwareVersion = firmwareVersion,
                        StartTimestamp = SafelyParseDateTime(row[startDateIndex], row[startTimeIndex]),
                        EndTimestamp = SafelyParseDateTime(row[endDateIndex], row[endTimeIndex]),
                        FileIndex = Int32.Parse(row[fileIndexIndex]),
                        FileName = row[fileNameIndex],
                        NumberOfRecords = Int32.Parse(row[rowCountIndex])
                    }).
                    ToList();
                // it can be assumed that `userInterfaceFileNumber` should be "M"
                await scpChannel.GetAcknowledgementResponseAsync("FGDD", responseRequired: true, timeoutInS: 3.0); // set {FG} to default page to traverse from the current user interface file (M)
                // The UI file number and page type read at the start are written back, so the
                // device is left on the file it was on before the metadata was read.
                await scpChannel.GetAcknowledgementResponseAsync("FF" + userInterfaceFileNumber, responseRequired: true, timeoutInS: 3.0); // set {FF} back to the initial User Interface File (M)
                await scpChannel.GetAcknowledgementResponseAsync("FG" + userInterfaceFileType, responseRequired: true, timeoutInS: 3.0); // set {FG} back to the initial User Interface File (M or C)
                if (extraMetaInfo != null)
                {
                    extraMetaInfo.NumberOfSessionsInDevice = metas.Count;
                    extraMetaInfo.SerialNumber = string.IsNullOrWhiteSpace(serialNumber) ? "0" : serialNumber;
                    extraMetaInfo.DeviceName = string.IsNullOrWhiteSpace(type) ? "EW7 family" : type;
                    extraMetaInfo.FirmwareVersion = string.IsNullOrWhiteSpace(firmwareVersion) ? "unknown" : firmwareVersion;
                }
                return new HashSet<SessionMeta>(metas);
            }
            catch (Exception e)
            { // if we ran out of retries - throw
                // Any failure recurses with one fewer retry. The default of 4 gives up to 5
                // attempts, and each attempt redoes the whole sequence from "ZA1".
                if (retries > 0)
                    return await DownloadMetaInformationInternalAsync(extraMetaInfo, retries - 1);
                else
                    throw e;
            }
        }

        /// <summary>
        /// Workaround against crashes in DateTime constructor
        /// </summary>
        private static DateTime SafelyParseDateTime(string date, string time)
        {
            try
            {
                // Date and time are parsed separately and joined as ISO text, for example
                // "2021-03-04T13:05:09", and then parsed again as local time.
                string dateTime = DataModel.ValueType.ParseDate(date.Trim()).ToString("yyyy-MM-dd") + "T" + DataModel.ValueType.ParseTime(time.Trim()).ToString("HH:mm:ss");
                return DateTime.Parse(dateTime, null, System.Globalization.DateTimeStyles.AssumeLocal).CastToUnspecifiedTimeZone();
            }
            catch
            {
                // Any date or time that cannot be parsed becomes 2000-01-01 00:00:00, so one bad
                // field does not fail the whole metadata list.
                return new DateTime(2000, 1, 1, 0, 0, 0).CastToUnspecifiedTimeZone();
            }
        }

        /// <summary>
        /// The 'originalUserInterfaceFileNumber' is an ugly [non-SCP] workaround against EW7 changing the user interface number in the interactive mode, and then
        /// firing the extra records into the wrong file on upload (since it occurs offline). By restoring the original UI number before uploading any session information this doesn't
        /// happen, and ensures the correct 'record driven' extra data is assigned.
        /// Please only use 'null' if there is only one single meta availible for uploaded since the last download, and the UI number on the scale has not been changed since then.
        /// </summary>
        public async Task<Session> DownloadSessionAsync(SessionMeta sessionInfo, int? originalUserInterfaceFileNumber, int retries)
        {
            // Both this method and the upload rely on the metas field, which only the metadata
            // download fills in. Call that download first.
            if (metas == null)
                throw new InvalidDataException("Please download the meta information from the device before downloading a single session");
            try
            {
                await scpChannel.GetAcknowledgementResponseAsync("ZA1", responseRequired: true, timeoutInS: 3.0); // enter music mode
                await scpChannel.GetAcknowledgementResponseAsync("ZE1", responseRequired: true, timeoutInS: 3.0); // needed by the command "BEEP" for playing music
                string type = await scpChannel.GetStringResponseAsync("ZN", responseRequired: true, timeoutInS: 3.0);
                if (!IsEziWeighOrWow2Model(type) && type != "3000")
                    throw new InvalidDataException("Not EziWeigh or 3000!");
                string serialNumber = await scpChannel.GetStringResponseAsync(IsEziWeighOrWow2Model(type) ? "TTCSER" : "VS", responseRequired: false, timeoutInS: 3.0); // this could also switch to "File Upload mode" but we don't care here
                string firmwareVersion = await scpChannel.GetStringResponseAsync("VA", responseRequired: false, timeoutInS: 3.0); // read about {SL} that lists the into {FF}0)
                string userInterfaceFileType = await scpChannel.GetStringResponseAsync("FG", responseRequired: false, timeoutInS: 3.0);
                string pageName = "DD";
                await scpChannel.GetAcknowledgementResponseAsync("FG" + pageName, responseRequired: true, timeoutInS: 3.0); // get default page from within either "C" or "M"
                string userInterfaceFileNumber = await scpChannel.GetStringResponseAsync("FF", responseRequired: false, timeoutInS: 3.0); // since this was a follow-up command, we don't need to be in the "upload file mode" to get this response - we can get only partial response (i.e. without colliding with {FN} recordset)
                // do not set the UI here because we already had this initial value set in the download meta info function, and setting it per every download would cause issues with the scpChannel mutex as this function runs in a racing condition: changing the file # while scpChannel.GetAcknowledgementResponseAsync has initiated the (next?) Ctrl+N + awaits a response
                if (!originalUserInterfaceFileNumber.HasValue)
                    originalUserInterfaceFileNumber = Convert.ToInt32(userInterfaceFileNumber); // subpar hack for calls on single record downloads
                // Selects the session's own file before enumeration, so "FD", "FH" and "FE" below
                // all describe this session.
                await scpChannel.GetAcknowledgementResponseAsync("FF" + sessionInfo.FileIndex, responseRequired: true, timeoutInS: 3.0);
                // start enumeration by enumerating the {FD} page fields
                await scpChannel.GetAcknowledgementResponseAsync("FD", responseRequired: true, timeoutInS: 3.0);
                List<Header> headers = new List<Header>();
                // after calling the first get of the field {FH} it can be omitted because the scales write the contents of properties {H1} -> {HL}
                // until all properties have been delivered or the first empty response is received from the scales serially (i.e. without commands). Example: "AD,T,1,20,SITE,GE";
                // because of the timeout not throwing, we need to do it like this :(
                for (string headerField; (headerField = await scpChannel.GetStringResponseAsync("FH", responseRequired: false, timeoutInS: 3.0)) != ""; headers.Add(new Header(headerField, false)))
                { // parse the response to {FH}
                    // this is really simplified 
                }
                int numberOfRecords = Int32.Parse(await scpChannel.GetStringResponseAsync("FE", responseRequired: true, timeoutInS: 3.0)); // should be "477", "34" etc. These records will then be corresponding to {FN}s(ie. 1-477)
                // A mismatch means the device changed since the metadata was read, or the wrong
                // file was selected. Both cases are retried and then thrown.
                if (sessionInfo.NumberOfRecords != numberOfRecords)
                    throw new InvalidDataException("{FE} result does not correspond to the meta row count: " + numberOfRecords + " != " + sessionInfo.NumberOfRecords);
                foreach (Header header in headers)
                    header.IsId = header.FieldId[0] == 'F' ? await scpChannel.GetStringResponseAsync("SLFI" + header.FieldId[1], responseRequired: true, timeoutInS: 3.0) == "1" : false;
                // The definitions are loaded once and cached on the instance. Later sessions reuse
                // them and do not query the device again.
                if (CustomFieldsDefinitions == null && headers.Any(h => h.DataType == DataType.Custom))
                {//this step is needed to parse custom fields
                    CustomFieldsDefinitions = await LoadCustomFieldDefinitionsAsync(headers);
                }
                await scpChannel.GetAcknowledgementResponseAsync("FI" + headers.Select(h => h.FieldId).Aggregate((l, r) => l + "," + r), responseRequired: true, timeoutInS: 3.0); // this will reset the actual {FN} to 1 (i.e. index of the first record)
                // Headers holding "GN", "PW" or "GD" force single-record "FN" reads. All other
                // sessions use "FN5".
                bool sequentialDownload = headers.Select(fieldId => fieldId.FieldId).Any(fieldId => fieldId == "GN" || fieldId == "PW" || fieldId == "GD");
                if (sequentialDownload)
                    fnCommand = "FN";
                else
                    fnCommand = "FN5";
                List<string[]> rows = new List<string[]>();
                int rowCount = 0;
                bool useMultiRecordDownload = true;
                // Reading continues until the expected count is reached. An empty batch stops the
                // loop so it cannot spin forever, and the count check after the loop then throws.
                while (rowCount < numberOfRecords)
                {
                    var response = await DownloadRecordsAsync(rowCount, useMultiRecordDownload);
                    // Rows are split on ',' only, so a field value holding a comma would change
                    // the column count and fail the check below.
                    rows.AddRange(response.Rows.Select(row => row.Split(',')));
                    rowCount += response.Rows.Count;
                    // The batch reply decides whether the next request may still fetch several
                    // records at once.
                    useMultiRecordDownload = response.CanUseMultiRecordDownload;
                    if (response.Rows.Count == 0)
                    {
                        break;
                    }
                }
                // validate we have the same number of records as with {FE}
                if (rows.Count != numberOfRecords)
                    throw new InvalidDataException("{FE} result does not correspond to the actual row count: " + numberOfRecords + " != " + rows.Count);
                // validate result - check consecutive numbers of the first column in the row
                if (!Enumerable.Range(0, rows.Count()).Select(e => e % 10).SequenceEqual(rows.Select(r => int.Parse(r[0]))))
                    throw new InvalidDataException("Scale checksum column mismatch (first column % 10)");
                // remove the first column - it was serving its purpose
                rows = rows.Select(row => row.Skip(1).ToArray()).ToList();
                // Every row, once the sequence column is dropped, must match the header count, or
                // Zip below would silently cut values off.
                foreach (var row in rows)
                    // validate we follow the definition
                    if (row.Count() != headers.Count)
                        throw new InvalidDataException("Row: " + row.Aggregate("", (l, r) => l + "," + r) + " has a wrong number of records, does not match the header: " + String.Join(",", headers));
                ConvertCustomFieldsFromNumericToTextual(rows, headers, CustomFieldsDefinitions);
                // The UI file is set back after the rows are read. If
                // originalUserInterfaceFileNumber was null, this uses the number read from "FF"
                // during this call.
                await scpChannel.GetAcknowledgementResponseAsync(String.Format("FF{0}", originalUserInterfaceFileNumber), responseRequired: true, timeoutInS: 3.0); // set {FF} back to the initial User Interface File (default app recordset)
                // Each row becomes a dictionary keyed by Header, so the headers must be distinct
                // for ToDictionary.
                return new Session
                {
                    Meta = sessionInfo,
                    SessionData = new Table
                    {
                        Headers = headers,
                        Rows = rows.Select(
                            row => row.Zip(
                                headers,
                                (v, h) => new { Header = h, Value = new DataModel.ValueType(v, h.DataType) }).
                                ToDictionary(x => x.Header, x => x.Value)).
                            ToList()
                    },
                    CreatedAt = DateTime.UtcNow
                };
            }
            catch (Exception e)
            { // if we ran out of retries - throw
                // A lost connection is not retried, since every new attempt would fail the same
                // way. In that case the exception is passed to the caller straight away.
                if (retries > 0 && channel.Device.IsConnected) // don't retry on a disconnect
                    return await DownloadSessionAsync(sessionInfo, originalUserInterfaceFileNumber, retries - 1);
                else
                    throw e;
            }
        }

        public override Task<Session> DownloadSessionAsync(SessionMeta sessionInfo)
        {
            return DownloadSessionAsync(sessionInfo, null, retries: 4);
        }

        /// <summary>
        /// Workaround method to avoid the need for 2 or more dependencies (NUnit and TestDriver). MUST BE called only by the functional tests. Not really meant for SERVER EXTERNAL USE.
        /// </summary>
        public async Task UploadSessionForTestsOnlyAsync(int fileNumber, List<WeightRecord> weightRecords, int retries)
        {
            if (metas == null)
                throw new InvalidDataException("Please download the meta information from the device before uploading a single session");
            try
            {
                await scpChannel.GetAcknowledgementResponseAsync("ZA1", responseRequired: true, timeoutInS: 3.0); // enter music mode
                await scpChannel.GetAcknowledgementResponseAsync("ZE1", responseRequired: true, timeoutInS: 3.0); // needed by the command "BEEP" for playing music
                string type = await scpChannel.GetStringResponseAsync("ZN", responseRequired: true, timeoutInS: 3.0);
                if (!IsEziWeighOrWow2Model(type) && type != "3000")
                    throw new InvalidDataException("Not EziWeigh or 3000!");
                string serialNumber = await scpChannel.GetStringResponseAsync(IsEziWeighOrWow2Model(type) ? "TTCSER" : "VS", responseRequired: false, timeoutInS: 3.0); // this could also switch to "File Upload mode" but we don't care here
                string pageName = "DD";
                await scpChannel.GetAcknowledgementResponseAsync("FG" + pageName, responseRequired: true, timeoutInS: 3.0); // get default page from within either "C" or "M"
                await scpChannel.GetAcknowledgementResponseAsync("FF" + fileNumber, responseRequired: true, timeoutInS: 3.0); // go to UI file M or C
                await scpChannel.GetAcknowledgementResponseAsync("FC1", responseRequired: true, timeoutInS: 3.0); // "upload file mode"
                await scpChannel.GetAcknowledgementResponseAsync("FIF0,DW,F1", responseRequired: true, timeoutInS: 3.0); // this is the only UI available for uploading
                foreach (var wr in weightRecords)
                {
                    // Each record is sent as "FU" followed by Vid, Weight and Eid, joined with
                    // commas. Each one must be acknowledged before the next is sent.
                    await scpChannel.GetAcknowledgementResponseAsync($"FU{wr.Vid},{wr.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture)},{wr.Eid}", responseRequired: true, timeoutInS: 3.0); // uploads will return the number of the row that the upload appeared in this session (i.e. number of rows plus variable name/value, ..., number of rows plus variable is on the device FE)
                }
                int nRecords = Int32.Parse(await scpChannel.GetStringResponseAsync("FE", responseRequired: true, timeoutInS: 3.0)); // should be "477", "34" etc. These records will then be corresponding to {FN}s(ie. 1-477)
                // The file must hold exactly the uploaded records. Uploading into a file that
                // already has rows fails this check.
                if (nRecords != weightRecords.Count())
                    throw new InvalidDataException("{FE} result does not correspond to the actual row count: " + nRecords + " != " + weightRecords.Count());
                return;
            }
            catch (Exception e)
            { // if we ran out of retries - throw
                // The result of the retry is awaited but not returned. When retries reach 0 the
                // last exception is thrown.
                if (retries > 0)
                    await UploadSessionForTestsOnlyAsync(fileNumber, weightRecords, retries - 1);
                else
                    throw e;
            }
        }

        public async Task UploadSessionForTestsOnlyAsync(int fileNumber, List<WeightRecord> weightRecords)
        {
            // Two retries means up to three upload attempts.
            await UploadSessionForTestsOnlyAsync(fileNumber, weightRecords, retries: 2);
        }

        // other functions

        /* ezi-weigh 7i */
        // valid responses are only "EziWeigh7", "EziWeigh6" and "WOW2"
        public async override Task<(bool, ExtraMetaInfo)> IsCompatiblePhysicalDeviceConnected()
        {
            bool isCompatible = false;
            string name = "";
            try
            {
                // A short 1 s timeout keeps a failed probe fast. Any error here counts as not
                // compatible.
                name = await scpChannel.GetStringResponseAsync("ZN", responseRequired: true, timeoutInS: 1.0);
                // Only an exact name match counts here, while the download methods also accept
                // "3000" and any name starting with "EziWeigh".
                isCompatible = name == "EziWeigh7" || name == "EziWeigh6" || name == "WOW2";
            }
            // swallow
            catch { }
            //do not continue with extra check, let's fail fast this connection attempt
            if (!isCompatible)
                return (false, null);

            try
            {
                // device serial number is used as device id.
                ExtraMetaInfo info = new ExtraMetaInfo
                {
                    SerialNumber = await scpChannel.GetStringResponseAsync(IsEziWeighOrWow2Model(name) ? "TTCSER" : "VS", responseRequired: true, timeoutInS: 3.0),
                    DeviceName = name,
                    FirmwareVersion = await scpChannel.GetStringResponseAsync("VA", responseRequired: true, timeoutInS: 3.0)
                };
                return (true, info);
            }
            catch { return (true, null); }
        }

        /// <summary>
        /// Values run in semitone order, but only the dictionary decides the frequency. A new value
        /// needs a matching entry there, or the lookup throws.
        /// </summary>
        private enum Heights
        {
            C = 0,
            Cis = 1,
            D = 2,
            Dis = 3,
            E = 4,
            F = 5,
            Fis = 6,
            G = 7,
            Gis = 8,
            A = 9,
            Ais = 10,
            B = 11,
            Cup = 12,
            CisUp = 13,
            Dup = 14,
            DisUp = 15,
            Eup = 16,
            Fup = 17,
            FisUp = 18,
            Gup = 19,
            Pause = 20,
        }

        /// <summary>
        /// Each length needs an entry in LengthFractions. A missing one makes BuildBeepCommand
        /// throw KeyNotFoundException.
        /// </summary>
        private enum Lengths
        {
            Sixteenth = 0,
            SixteenthWithDot = 1,
            Eight = 2,
            EightWithDot = 3,
            Quarter = 4,
            QuarterWithDot = 5,
            Half = 6,
            HalfWithDot = 7,
            Full = 8,
        }
    }
}
