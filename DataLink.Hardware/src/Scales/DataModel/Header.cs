/*
 * Describes one data column by decoding a raw format string into a field id, a type letter and a
 * readable name. RawFormat together with IsId defines identity, so a Header can serve as a row
 * dictionary key, and ordering compares the ToString text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DataLink.Hardware.Scales.DataModel
{
    public class Header : IEquatable<Header>, IComparable<Header>
    {
        public string UserReadableName { get; set; }
        public string RawFormat { get; set; }
        public string FieldId { get; set; }
        public bool IsId { get; set; }
        public DataType DataType { get; set; }

        public Header(string rawFormat, bool isId)
        {
            RawFormat = rawFormat;

            var typeLetterToTypeValue = new Dictionary<char, DataType>
            {
                { 'N', DataType.Numeric },
                { 'D', DataType.Date },
                { 'T', DataType.Time },
                { 'A', DataType.Alphanumeric },
                { 'O', DataType.Custom }
            };

            // Group 1 is the field id (F, C or T with digits, or two capitals), group 2 is the
            // type letter and group 3 is the rest, used as the name. Because \d+ is greedy,
            // "F12NWeight" gives F12, N and Weight.
            var regex = new Regex(@"(F\d+|C\d+|T\d+|[A-Z]{2})([ADNOT])(.+)");

            if (!regex.IsMatch(rawFormat))
                throw new ArgumentException("Wrong field type: " + rawFormat);

            var match = regex.Match(rawFormat);

            UserReadableName = match.Groups[3].Value;
            FieldId = match.Groups[1].Value;
            IsId = isId;

            if (!typeLetterToTypeValue.TryGetValue(match.Groups[2].Value[0], out var dataType))
                throw new ArgumentException("Data type: '" + rawFormat + "' could not be parsed");

            DataType = dataType;
        }

        public override string ToString()
        {
            return RawFormat + (IsId ? "-isID" : "-notID");
        }

        /// <summary>
        /// Equality needs both RawFormat and IsId to match, while the hash uses RawFormat alone.
        /// Headers that differ only in IsId therefore share a hash but remain distinct keys.
        /// </summary>
        public bool Equals(Header other)
        {
            return RawFormat == other.RawFormat && IsId == other.IsId;
        }

        public override bool Equals(object obj)
        {
            return obj is Header && (obj as Header).Equals(this);
        }

        public override int GetHashCode()
        {
            return RawFormat.GetHashCode();
        }

        public int CompareTo(Header other)
        {
            return ToString().CompareTo(other.ToString());
        }
    }
}
