/*
 * Converts a scale session into separated text and parses such text back into a Session. Writing
 * emits the readable header names, optionally preceded by FileNo, Name and Date lines and a coded
 * header line, and then one line per row. Reading expects that coded layout, with or without the
 * FileNo line. It decodes each coded header through ParseHeader into a Header and builds rows
 * keyed by those Header objects. Reading splits only on commas, so text written with another
 * separator does not read back, and both public methods do their work inside Task.Run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.Helpers;

namespace DataLink.Hardware.Scales.DataModel
{
    public static class CSVConverter
    {
        /// <summary>
        /// Rewrites a coded header, where the digit after the field id gives the type, into the
        /// letter form that Header parses. For "F12Weight(10)isID" with headerName "Weight",
        /// fieldDefinition is "F12Weight" (9 chars), so typeIndex = 9 - 1 - 6 = 2. Digit '2' maps
        /// to N, and the result is Header("F1NWeight", true).
        /// </summary>
        private static Header ParseHeader(string header, string headerName = null)
        {
            header = header.Trim();
            var fieldDefinition = header.Substring(0, header.IndexOf('(') == -1 ? header.Length : header.IndexOf('('));

            if (fieldDefinition.Length <= 3)
                throw new System.ArgumentException("Field header is wrong: '" + header + "'");

            // The text after ')' decides the ID flag. Without ')' only the last character is
            // taken, which can never equal "isID", so such headers are never IDs.
            var isIdOrBlank = header.Substring(header.IndexOf(')') != -1 ? header.IndexOf(')') + 1 : header.Length - 1);

            var isId = isIdOrBlank == "isID";

            // Without a name, the digit is taken at index 2, or at index 3 when that character is
            // also a digit. So "F102Weight" reads '2' as N with field id "F10". A non-digit at
            // typeIndex makes int.Parse throw FormatException.
            var typeIndex = headerName == null ? 2 : fieldDefinition.Length - 1 - headerName.Trim().Length;
            if (headerName == null && fieldDefinition.Length > typeIndex + 2 && char.IsDigit(fieldDefinition[typeIndex + 1]))
                typeIndex++;

            // Digits 1 to 5 map to A, N, O, D and T; any other digit becomes X and is rejected
            // below.
            var dataTypeNumber = int.Parse(fieldDefinition.Substring(typeIndex, 1));
            var dataType = dataTypeNumber == 1 ? "A" :
                        dataTypeNumber == 2 ? "N" :
                        dataTypeNumber == 3 ? "O" :
                        dataTypeNumber == 4 ? "D" :
                        dataTypeNumber == 5 ? "T" :
                        "X";

            if (dataType == "X")
                throw new System.ArgumentException("Field header is wrong (unknown type): '" + header + "'");

            return new Header($"{fieldDefinition.Substring(0, typeIndex)}{dataType}{fieldDefinition.Substring(typeIndex + 1, fieldDefinition.Length - typeIndex - 1)}", isId);
        }

        /// <summary>
        /// Any exception inside the task is caught and returned as the result text instead of being
        /// thrown, for example Aggregate over an empty Headers list or Max over empty rows.
        /// </summary>
        public static async Task<string> WriteSessionToCsvAsync(Session session, string separator, bool addExtendedXr3000Headers = false)
        {
            try
            {
                return await Task.Run(() =>
                {
                    // Returns an empty string rather than throwing when rows, headers or metadata
                    // are missing.
                    if (session?.SessionData?.Rows == null || session?.SessionData?.Headers == null || session?.Meta == null)
                        return "";

                    var dt = session.SessionData;
                    // RFID appears as EID only in this readable line; the coded line keeps the
                    // original name.
                    var headerLine = dt?.Headers?.Select(h => ReplaceRfidHeaderNameWithEid(h.UserReadableName))?.Aggregate((l, r) => l + separator + r);

                    if (headerLine is null)
                        return "";

                    var csvRows = new List<string>();

                    if (addExtendedXr3000Headers)
                    {
                        var headers = session.SessionData.Headers?.Select(h =>
                            {
                                // Date and time widths are fixed at 10 and 8, numeric fields get
                                // no width, and other types use the longest value across all rows.
                                var maxLength = h.DataType == DataType.Date ? 10 :
                                                h.DataType == DataType.Numeric ? -1 :
                                                h.DataType == DataType.Time ? 8 :
                                                session.SessionData.Rows.Select(r => r[h].ToString().Length).Max();

                                // If (int)DataType is 2, field "F1" named "Weight" with IsId false
                                // gives "F12Weight()notID". The ID suffix is written only for
                                // field ids starting with F. Reading back relies on the enum
                                // values matching ParseHeader's 1 to 5 digit mapping.
                                return $"{h.FieldId}{(int)h.DataType}{(h.UserReadableName)}({(maxLength > 0 ? maxLength.ToString() : "")}){(h.FieldId[0] == 'F' ? (h.IsId ? "isID" : "notID") : "")}";
                            })
                            .Aggregate((l, r) => l + separator + r);

                        // These lines and the coded header line form the preamble that
                        // ReadSessionFromCSV detects through the FileNo: prefix.
                        csvRows.Add($"FileNo: {session.Meta.FileIndex.ToString()}");
                        csvRows.Add($"Name: {session.Meta.FileName}");
                        csvRows.Add($"Date: { session.Meta.StartTimestamp.ToString("yyyy-MM-dd") }");
                        if (!string.IsNullOrWhiteSpace(headers))
                        {
                            csvRows.Add(headers);
                        }
                    }

                    csvRows.Add(headerLine);
                    // Cells follow Headers order, and a null cell value leaves nothing between its
                    // separators.
                    csvRows.AddRange(session.SessionData.Rows.Select(r => session.SessionData.Headers.Select(h => r[h]?.ToCsvString()).Aggregate((left, right) => left + separator + right)));

                    // Lines are joined with \n, and the text ends with one more \n.
                    var parsed = csvRows.Aggregate((l, r) => l + "\n" + r);

                    return parsed + "\n";
                });
            }
            catch (System.Exception ex)
            {
                return "An error occurred while converting the session into a CSV file.\nDetails: " + ex.ToString() + "\n";
            }
        }

        /// <summary>
        /// Swap the name from RFID to EID. If the name isn't RFID - nothing changes
        /// </summary>
        /// <param name="headerName">Header name</param>
        /// <returns>Changed name</returns>
        private static string ReplaceRfidHeaderNameWithEid(string headerName)
        {
            return headerName == "RFID" ? "EID" : headerName;
        }

        /// <summary>
        /// Fewer than four lines after the optional FileNo line throws IndexOutOfRangeException,
        /// and null text throws NullReferenceException.
        /// </summary>
        public static async Task<Session> ReadSessionFromCSV(string csvText)
        {
            return await Task.Run(() =>
            {
                var lines = csvText.Replace("\r", "").Split('\n').Select(t => t.Trim()).ToArray();

                var isNotStandardHeader = lines[0].Length >= 7 && lines[0].Substring(0, 7) == "FileNo:";

                // After the optional FileNo line, the next four lines are Name, Date, coded
                // headers and readable names. Everything after them is data, with blank lines
                // dropped.
                var headersAndData = isNotStandardHeader ? lines.Skip(1).Take(4).ToArray() : lines.Take(4).ToArray();
                var data = lines.Skip(isNotStandardHeader ? 5 : 4).Where(s => s != "").ToArray();

                // A second line without the Date: prefix leaves an empty string, which ParseDate
                // rejects with ArgumentException.
                var dateString = headersAndData[1].Length >= 5 && headersAndData[1].Substring(0, 5) == "Date:" ? headersAndData[1].Substring(5, headersAndData[1].Length - 5).Replace(",", "").Trim() : "";

                // A readable EID is turned back into RFID when the coded header ends in RFID,
                // because ParseHeader uses the name's length to locate the type digit. Zip stops
                // at the shorter of the two lines.
                var headers = headersAndData[2].Split(',').Zip(headersAndData[3].Split(','), (h, hn) => ParseHeader(h, hn.Trim() == "EID" && h.Split('(')[0].Trim().EndsWith("RFID") ? "RFID" : hn)).ToList();

                // Start and end timestamps both come from the single Date line. Each data line is
                // zipped with the headers, so extra values are dropped and short rows get fewer
                // keys; two equal Headers would make ToDictionary throw.
                var session = new Session
                {
                    Meta = new SessionMeta
                    {
                        FileName = headersAndData[0].Length >= 5 && headersAndData[0].Substring(0, 5) == "Name:" ? headersAndData[0].Substring(5, headersAndData[0].Length - 5).Replace(",", "").Trim() : "No Name",
                        DeviceSerialNumber = "CSVImportedFile",
                        StartTimestamp = ValueType.ParseDate(dateString),
                        EndTimestamp = ValueType.ParseDate(dateString),
                        FileIndex = 0,
                        NumberOfRecords = data.Count()
                    },
                    SessionData = new Table
                    {
                        Headers = headers,
                        Rows = data.Select(row => headers.Zip(row.Split(','), (h, v) => (h, new ValueType(v, h.DataType))).ToDictionary(x => x.Item1, x => x.Item2)).ToList()
                    }
                };

                return session;
            }
            );
        }
    }
}
