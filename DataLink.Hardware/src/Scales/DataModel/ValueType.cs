/*
 * Holds one cell value, with DataType selecting which store holds it: StringStore, DecimalStore or
 * DateStore. Constructors build values from typed data or from text plus a DataType. The three
 * renderers differ only for dates: ToString uses the round-trip "o" form, ToCsvString uses
 * yyyy-MM-dd and ToHumanReadableString uses dd MMM yyyy. Equality and hashing rest on ToString, so
 * a value with DataType Unknown throws when compared or hashed.
 */
using System;
using System.Linq;
using DataLink.Hardware.Scales.Helpers;

namespace DataLink.Hardware.Scales.DataModel
{
    public class ValueType : IEquatable<ValueType>
    {
        public DataType DataType { get; set; }
        public DateTime? DateStore { get; set; }
        public string StringStore { get; set; }
        public string DecimalStore { get; set; }

        /// <summary>
        /// Tries the current culture's parser first, then again after turning \, / and . into
        /// dashes, and finally the fixed format list under the invariant culture. If all of these
        /// fail it throws ArgumentException, which is what happens for an empty string.
        /// </summary>
        static public DateTime ParseDate(string dateString)
        {
            if (DateTime.TryParse(dateString, null, System.Globalization.DateTimeStyles.AssumeLocal, out var parseResult))
                return Tools.CastToUnspecifiedTimeZone(parseResult);

            dateString = dateString.Trim().Replace('\\', '-').Replace('/', '-').Replace('.', '-');

            // When the culture parse fails, TryParseExact takes the first listed format that fits.
            // So dd-MM-yy wins over MM-dd-yy for text that both would accept.
            var formats = new string[] { "dd-MM-yy", "dd-MM-yyyy", "yyyy-dd-MM", "dd-MM-yy", "MM-dd-yy", "MM-dd-yyyy", "d-M-yy", "d-M-yyyy", "ddMMyy", "ddMMyyyy", "ddMMMyy", "ddMMMyyyy", "dd-MMM-yy", "dd-MMM-yyyy", "dMMMyy", "dMMMyyyy", "d-MMM-yy", "d-MMM-yyyy", "d-MMMm-yy", "d-MMMM-yyyy", "yyMMdd", "yyyyMMdd", "yy-MM-dd", "yyyy-MM-dd", "MMddyy", "MMddyyyy", "MMM-dd-yy", "MMM-dd-yyyy", "yyyyddMM" };

            if (!DateTime.TryParse(dateString, null, System.Globalization.DateTimeStyles.AssumeLocal, out parseResult) && !DateTime.TryParseExact(dateString, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out parseResult))
                throw new System.ArgumentException("Date string not recognised: '" + dateString + "'");

            return Tools.CastToUnspecifiedTimeZone(parseResult);
        }

        /// <summary>
        /// Times go through the same two stages, with exact fallbacks that need zero-padded 24-hour
        /// fields, so "0930" can still parse under HHmm.
        /// </summary>
        static public DateTime ParseTime(string timeString)
        {
            if (DateTime.TryParse(timeString, null, System.Globalization.DateTimeStyles.AssumeLocal, out var parseResult))
                return parseResult;

            timeString = timeString.Trim();

            var formats = new string[] { "HHmm", "HH:mm", "HHmmss", "HH:mm:ss" };

            if (!DateTime.TryParse(timeString, null, System.Globalization.DateTimeStyles.AssumeLocal, out parseResult) && !DateTime.TryParseExact(timeString, formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out parseResult))
                throw new System.ArgumentException("Time string not recognised: '" + timeString + "'");

            return Tools.CastToUnspecifiedTimeZone(parseResult);
        }

        public override string ToString()
        {
            // Dates use the round-trip "o" format, so equality compares the full DateTime. Missing
            // dates and numbers render as empty strings, and DataType values not listed fall
            // through to null.
            switch (this.DataType)
            {
                case DataType.Alphanumeric:
                case DataType.Custom:
                    return this.StringStore;
                case DataType.Numeric:
                    return this.DecimalStore ?? "";
                case DataType.Date:
                    return this.DateStore?.ToString("o") ?? "";
                case DataType.Time:
                    return this.DateStore?.ToString("HH:mm:ss") ?? "";
                case DataType.Unknown:
                    throw new System.ArgumentException("Unknown data stored in the value");
            }

            return null;
        }

        /// <summary>
        /// Differs from ToString only for dates, written as yyyy-MM-dd so the string constructor's
        /// ParseDate can read them back.
        /// </summary>
        public string ToCsvString()
        {
            switch (this.DataType)
            {
                case DataType.Alphanumeric:
                case DataType.Custom:
                    return this.StringStore;
                case DataType.Numeric:
                    return this.DecimalStore ?? "";
                case DataType.Date:
                    return this.DateStore?.ToString("yyyy-MM-dd") ?? "";
                case DataType.Time:
                    return this.DateStore?.ToString("HH:mm:ss") ?? "";
                case DataType.Unknown:
                    throw new System.ArgumentException("Unknown data stored in the value");
            }

            return null;
        }

        public string ToHumanReadableString()
        {
            switch (this.DataType)
            {
                case DataType.Alphanumeric:
                case DataType.Custom:
                    return this.StringStore;
                case DataType.Numeric:
                    return this.DecimalStore ?? "";
                case DataType.Date:
                    return this.DateStore?.ToString("dd MMM yyyy") ?? "";
                case DataType.Time:
                    return this.DateStore?.ToString("HH:mm:ss") ?? "";
                case DataType.Unknown:
                    throw new System.ArgumentException("Unknown data stored in the value");
            }

            return null;
        }

        public bool Equals(ValueType other)
        {
            // Numeric values compare as text, so "1.0" and "1.00" are not equal.
            return this.ToString() == other.ToString() && this.DataType == other.DataType;
        }

        public override bool Equals(object obj)
        {
            return obj is ValueType && Equals(obj as ValueType);
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();

        }

        /// <summary>
        /// A default value has DataType Unknown, which every renderer rejects with
        /// ArgumentException.
        /// </summary>
        public ValueType()
        {
            DataType = DataType.Unknown;
        }

        public ValueType(decimal val)
        {
            // Stores two decimals in the current culture's format, so 12.5m becomes "12.50" where
            // the separator is a dot.
            DecimalStore = val.ToString("F2");
            DataType = DataType.Numeric;
        }

        public ValueType(int val)
        {
            DecimalStore = val.ToString();
            DataType = DataType.Numeric;
        }

        public ValueType(DateTime dateTime, bool isTime = false)
        {
            // With isTime, the date part becomes year 1, month 1, day 1 and milliseconds are
            // dropped, so times with the same hours, minutes and seconds compare equal.
            DateStore = Tools.CastToUnspecifiedTimeZone(isTime ? new DateTime(1, 1, 1, dateTime.Hour, dateTime.Minute, dateTime.Second) : dateTime);
            DataType = isTime ? DataType.Time : DataType.Date;
        }

        public ValueType(string alphanumeric)
        {
            StringStore = alphanumeric;
            DataType = DataType.Alphanumeric;
        }

        /// <summary>
        /// Parses trimmed text according to type, and a null str throws NullReferenceException.
        /// Empty date or time text leaves DateStore null, and Unknown stores nothing beyond the
        /// type.
        /// </summary>
        public ValueType(string str, DataType type)
        {
            var cleanedStr = str.Trim();

            this.DataType = type;

            switch (type)
            {
                case DataType.Alphanumeric:
                case DataType.Custom:
                    StringStore = cleanedStr;
                    break;
                case DataType.Date:
                    if (cleanedStr.Length > 0)
                        DateStore = Tools.CastToUnspecifiedTimeZone(ParseDate(cleanedStr));

                    break;
                case DataType.Numeric:

                    // Empty text, or text made only of dashes such as "--", is stored as an empty
                    // string.
                    DecimalStore = (cleanedStr.Length == 0 || cleanedStr.ToCharArray().All(c => c == '-')) ? "" : cleanedStr;
                    break;
                case DataType.Time:
                    if (cleanedStr.Length > 0)
                    {
                        // Four digits such as "0930" become "09:30" before parsing. Other text
                        // goes straight to DateTime.Parse, which throws FormatException when it
                        // cannot parse it, and only hours, minutes and seconds are kept.
                        if (cleanedStr.Length == 4 && cleanedStr.ToCharArray().Where(c => char.IsDigit(c)).Count() == 4)
                            cleanedStr = cleanedStr.Substring(0, 2) + ":" + cleanedStr.Substring(2);

                        var parsedDate = DateTime.Parse(cleanedStr);

                        DateStore = Tools.CastToUnspecifiedTimeZone(new DateTime(1, 1, 1, parsedDate.Hour, parsedDate.Minute, parsedDate.Second));
                    }

                    break;
            }
        }
    }
}
