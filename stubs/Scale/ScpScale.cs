// Stand-in for a weighing scale / EID reader speaking SCP: frames "{CMD`CRC}" in, replies
// "[text`CRC]", "^" (acknowledged) or "(code)" (error) out. Transport-independent: a transport
// stand-in feeds the received bytes to Receive and sends what Output hands it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Scale.StandIn
{
    /// <summary>
    /// The scale: its identity, stored sessions, settings and live weight, and the SCP command set
    /// the app uses for identification, session listing and session download.
    /// </summary>
    public partial class ScpScale
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        /// <summary>Error code sent for a command the scale doesn't know.</summary>
        public const string UnknownCommand = "10";
        /// <summary>Error code sent when a frame's CRC is wrong.</summary>
        public const string ChecksumError = "FF";
        /// <summary>Error code sent while the scale is not ready.</summary>
        public const string NotReady = "14";
        /// <summary>Error code sent for a request outside the stored data.</summary>
        public const string OutOfRange = "11";

        /// <summary>Answer to "ZN" (e.g. "3000" for the XRS2 family, "S2"/"S3" for load-bar indicators).</summary>
        public string ProtocolName { get; set; } = "3000";
        /// <summary>Answer to "ZI".</summary>
        public string Model { get; set; } = "XRS2";
        /// <summary>Answer to "ZF": comma-separated features.</summary>
        public string Features { get; set; } = "Reader,Weigh,Sessions";
        public string SerialNumber { get; set; } = "SN0001";
        public string FirmwareVersion { get; set; } = "1.3.5.2000";
        /// <summary>"SSDF": 1 = dd/MM/yyyy, 2 = MM/dd/yyyy, 3 = yyyy-MM-dd.</summary>
        public int DateFormatIndex { get; set; } = 3;
        /// <summary>False for devices that answer without a CRC tail ("[text]").</summary>
        public bool SendsCrc { get; set; } = true;
        /// <summary>Live load in the current units; RW answers it as calibrated (see Reading), prefixed "U" while unstable.</summary>
        public decimal Weight { get; set; }
        public bool WeightStable { get; set; } = true;

        public List<ScaleSession> Sessions { get; } = new List<ScaleSession>();
        public List<ScaleCustomField> CustomFields { get; } = new List<ScaleCustomField>();
        /// <summary>Settings read by "KEY" and written by "KEYvalue".</summary>
        public Dictionary<string, string> Settings { get; } = new Dictionary<string, string>
        {
            { "SSAP", "1" }, { "SSAZ", "1" }, { "SSAR", "0" }, { "SSFM", "1" }, { "SSRC", "1" }, { "SDFL", "0" },
            { "SEDS", "1" }, { "SSTW", "3" }, { "SCLS", "1.98" }, { "SCAV", "0.02" }, { "SCCC", "2000" }, { "SACC", "2000" },
            { "SCMD", "0" }, { "BV", "6.2" }, { "BC", "80" }, { "BTMAC", "C0:FF:EE:00:00:01" }, { "TTBTVA", "1.2.0" }, { "TTBTID", "A" }
        };

        /// <summary>Link faults: the next N replies get one garbled character / are not sent / say "not ready".</summary>
        public int CorruptNextReplies { get; set; }
        public int DropNextReplies { get; set; }
        public int NotReadyNextReplies { get; set; }

        /// <summary>Every command received (without frame and CRC), in order.</summary>
        public List<string> ReceivedCommands { get; } = new List<string>();

        /// <summary>Raised with the bytes of each reply.</summary>
        public event Action<byte[]> Output;

        readonly object _lock = new object();
        readonly StringBuilder _frame = new StringBuilder();
        bool _inFrame;

        int _listCursor;
        int _currentFile;
        int _headerCursor;
        int _readCursor;
        List<int> _columns;

        /// <summary>
        /// Takes bytes as they come off the link; each complete "{...}" frame is answered at once.
        /// </summary>
        public void Receive(byte[] bytes)
        {
            var replies = new List<string>();
            lock (_lock)
            {
                foreach (var ch in Latin1.GetString(bytes))
                {
                    if (ch == '{')
                    {
                        _frame.Clear();
                        _inFrame = true;
                    }
                    else if (ch == '}' && _inFrame)
                    {
                        _inFrame = false;
                        replies.Add(Answer(_frame.ToString()));
                    }
                    else if (_inFrame)
                        _frame.Append(ch);
                }
            }
            foreach (var reply in replies.Where(r => r != null))
                Output?.Invoke(Latin1.GetBytes(reply));
        }

        /// <summary>
        /// CRC-16 (polynomial 0x1021, initial value 0xFFFF) of the text's ISO-8859-1 bytes; it covers
        /// the opening bracket and the body, not the backtick.
        /// </summary>
        public static ushort Crc16(string text)
        {
            ushort crc = 0xFFFF;
            foreach (var b in Latin1.GetBytes(text))
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        string Answer(string body)
        {
            var tick = body.IndexOf('`');
            var command = tick < 0 ? body : body.Substring(0, tick);
            ReceivedCommands.Add(command);
            string reply;
            if (tick >= 0 && !string.Equals(body.Substring(tick + 1), Crc16("{" + command).ToString("X4"), StringComparison.OrdinalIgnoreCase))
                reply = "(" + ChecksumError + ")";
            else if (NotReadyNextReplies > 0)
            {
                NotReadyNextReplies--;
                reply = "(" + NotReady + ")";
            }
            else
            {
                try
                {
                    var text = Execute(command);
                    reply = text == null ? "^" : Content(text);
                }
                catch (ScpError e)
                {
                    reply = "(" + e.Code + ")";
                }
            }

            if (DropNextReplies > 0)
            {
                DropNextReplies--;
                return null;
            }
            if (CorruptNextReplies > 0 && reply.Length > 2)
            {
                CorruptNextReplies--;
                var chars = reply.ToCharArray();
                chars[1] = chars[1] == 'X' ? 'Y' : 'X';
                reply = new string(chars);
            }
            return reply;
        }

        string Content(string text)
        {
            var core = "[" + text;
            return SendsCrc ? core + "`" + Crc16(core).ToString("X4") + "]" : core + "]";
        }

        class ScpError : Exception
        {
            public string Code { get; }
            public ScpError(string code) { Code = code; }
        }

        ScaleSession Session(string id)
        {
            if (!int.TryParse(id, out var index)) throw new ScpError(OutOfRange);
            return Sessions.FirstOrDefault(s => s.FileIndex == index) ?? throw new ScpError(OutOfRange);
        }

        ScaleSession Current => Sessions.FirstOrDefault(s => s.FileIndex == _currentFile) ?? throw new ScpError(OutOfRange);

        string DateFormat => DateFormatIndex == 1 ? "dd/MM/yyyy" : DateFormatIndex == 2 ? "MM/dd/yyyy" : "yyyy-MM-dd";

        static string FieldId(string raw)
        {
            // The id is F, C or T with digits, or two capitals, before the one-letter type.
            int i = 1;
            if ("FCT".IndexOf(raw[0]) >= 0 && raw.Length > 1 && char.IsDigit(raw[1]))
                while (i < raw.Length && char.IsDigit(raw[i])) i++;
            else
                i = 2;
            return raw.Substring(0, i);
        }

        /// <summary>Returns the reply text, or null for a plain acknowledgement.</summary>
        string Execute(string c)
        {
            switch (c)
            {
                case "ZA0": case "ZA1": case "ZE0": case "ZE1": return null;
                case "ZN": return ProtocolName;
                case "ZF": return Features;
                case "ZI": return Model;
                case "VS": case "TTCSER": return SerialNumber;
                case "VA": return FirmwareVersion;
                case "SSDF": return DateFormatIndex.ToString(CultureInfo.InvariantCulture);
                case "FGDD": _listCursor = 0; return null;
                case "FLN": return Sessions.Count.ToString(CultureInfo.InvariantCulture);
                case "FL": return _listCursor < Sessions.Count ? Sessions[_listCursor++].FileIndex.ToString(CultureInfo.InvariantCulture) : "";
                case "FF": return _currentFile.ToString(CultureInfo.InvariantCulture);
                case "FH": return _headerCursor < Current.Fields.Count ? Current.Fields[_headerCursor++] : "";
                case "FD": _readCursor = 0; return null;
                case "FE": return Current.Records.Count.ToString(CultureInfo.InvariantCulture);
                case "SOCU": return CustomFields.Count.ToString(CultureInfo.InvariantCulture);
                case "FN": return Records(1);
                case "FN5": return Records(5);
                case "RW": return (WeightStable ? "" : "U") + Reading.ToString(CultureInfo.InvariantCulture);
            }

            if (c.StartsWith("TTSBP_ON")) return null;
            if (c.StartsWith("FPDA")) return Session(c.Substring(4)).StartDate.ToString(DateFormat, CultureInfo.InvariantCulture);
            if (c.StartsWith("FPNR")) return Session(c.Substring(4)).Records.Count.ToString(CultureInfo.InvariantCulture);
            if (c.StartsWith("FPNA")) return Session(c.Substring(4)).Name;
            if (c.StartsWith("FPXF")) return string.Join(",", Session(c.Substring(4)).ExtraFields.Select(kv => kv.Key + "," + kv.Value));
            if (c.StartsWith("FF"))
            {
                var n = c.Substring(2);
                if (n != "0") Session(n);
                _currentFile = int.Parse(n, CultureInfo.InvariantCulture);
                _headerCursor = 0;
                _readCursor = 0;
                _columns = null;
                return null;
            }
            if (c.StartsWith("SLFI"))
                return Current.Fields.Any(f => FieldId(f) == "F" + c.Substring(4) && IsIdField(f)) ? "1" : "0";
            if (c.StartsWith("SOCU"))
            {
                var parts = c.Substring(4).Split(',');
                if (!int.TryParse(parts[0], out var i) || i < 0 || i >= CustomFields.Count) throw new ScpError(OutOfRange);
                if (parts.Length == 1) return CustomFields[i].Name + "," + CustomFields[i].Options.Count;
                if (!int.TryParse(parts[1], out var j) || j < 0 || j >= CustomFields[i].Options.Count) throw new ScpError(OutOfRange);
                return CustomFields[i].Options[j];
            }
            if (c.StartsWith("FI"))
            {
                var ids = Current.Fields.Select(FieldId).ToList();
                var columns = c.Substring(2).Split(',').Select(id => ids.IndexOf(id)).ToList();
                if (columns.Any(i => i < 0)) throw new ScpError(OutOfRange);
                _columns = columns;
                return null;
            }
            if (c.StartsWith("FR"))
            {
                if (!int.TryParse(c.Substring(2), out var from) || from < 0 || from > Current.Records.Count) throw new ScpError(OutOfRange);
                _readCursor = from;
                return null;
            }

            if (TryCalibrationCommand(c, out var calibrationReply)) return calibrationReply;

            var key = Settings.Keys.Where(k => c.StartsWith(k)).OrderByDescending(k => k.Length).FirstOrDefault();
            if (key != null)
            {
                if (c == key) return Settings[key];
                Settings[key] = c.Substring(key.Length);
                return null;
            }
            throw new ScpError(UnknownCommand);
        }

        /// <summary>An EID or VID field (alphanumeric, named as an animal id) counts as an id field.</summary>
        static bool IsIdField(string raw)
        {
            var name = raw.Substring(FieldId(raw).Length + 1).ToUpperInvariant();
            return name.Contains("EID") || name.Contains("VID");
        }

        /// <summary>
        /// Next records from the read cursor, ";"-separated; each starts with its index modulo 10,
        /// then the selected columns.
        /// </summary>
        string Records(int max)
        {
            var session = Current;
            if (_readCursor >= session.Records.Count) throw new ScpError(OutOfRange);
            var columns = _columns ?? Enumerable.Range(0, session.Fields.Count).ToList();
            var rows = new List<string>();
            while (rows.Count < max && _readCursor < session.Records.Count)
            {
                var record = session.Records[_readCursor];
                rows.Add((_readCursor % 10).ToString(CultureInfo.InvariantCulture) + "," + string.Join(",", columns.Select(i => record[i])));
                _readCursor++;
            }
            return string.Join(";", rows);
        }
    }
}
