// Stand-in for a scale's stored session (file): part of the scale stand-in (stubs/Scale).
using System;
using System.Collections.Generic;

namespace Scale.StandIn
{
    /// <summary>
    /// One session held by the scale: its file number, name, start date, field definitions
    /// (SCP raw header formats such as "F1AEID" or "F11NWeight") and records (one value per field).
    /// </summary>
    public class ScaleSession
    {
        public int FileIndex { get; set; }
        public string Name { get; set; }
        public DateTime StartDate { get; set; }
        public List<string> Fields { get; set; } = new List<string>();
        public List<string[]> Records { get; set; } = new List<string[]>();
        /// <summary>Extra per-session key/value fields reported by "FPXF".</summary>
        public List<KeyValuePair<string, string>> ExtraFields { get; set; } = new List<KeyValuePair<string, string>>();
    }

    /// <summary>
    /// A custom (option list) field definition: option 0 is the blank label.
    /// </summary>
    public class ScaleCustomField
    {
        public string Name { get; set; }
        public List<string> Options { get; set; } = new List<string> { "" };
    }
}
