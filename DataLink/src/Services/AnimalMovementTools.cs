using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DataLink.Hardware.Scales.DataModel;
using ValueType = DataLink.Hardware.Scales.DataModel.ValueType;

namespace DataLink.Services
{
    /// <summary>
    /// What an animal movement takes from a weigh session: the electronic ids (EIDs) of its rows,
    /// and the check of a NAIT location number.
    /// </summary>
    public static class AnimalMovementTools
    {
        private static readonly Regex NaitNumberPattern = new Regex(@"^\d{1,10}$");

        /// <summary>
        /// The session's EID column (named EID, or RFID as some scales call it); null when it has
        /// none.
        /// </summary>
        public static Header EidHeader(Session session)
        {
            return session?.SessionData?.Headers?.FirstOrDefault(h =>
                string.Equals(h.UserReadableName?.Trim(), "EID", StringComparison.OrdinalIgnoreCase)
                || string.Equals(h.UserReadableName?.Trim(), "RFID", StringComparison.OrdinalIgnoreCase));
        }

        public static IEnumerable<Dictionary<Header, ValueType>> RowsWithEid(Session session)
        {
            var header = EidHeader(session);
            return header == null
                ? Enumerable.Empty<Dictionary<Header, ValueType>>()
                : Rows(session).Where(row => !string.IsNullOrWhiteSpace(Eid(row, header)));
        }

        public static IEnumerable<Dictionary<Header, ValueType>> RowsWithoutEid(Session session)
        {
            var header = EidHeader(session);
            return header == null
                ? Rows(session)
                : Rows(session).Where(row => string.IsNullOrWhiteSpace(Eid(row, header)));
        }

        /// <summary>
        /// The EIDs of the session's rows, each once, in row order.
        /// </summary>
        public static IEnumerable<string> Eids(Session session)
        {
            var header = EidHeader(session);
            return RowsWithEid(session).Select(row => Eid(row, header).Trim()).Distinct();
        }

        /// <summary>
        /// A NAIT location number is all digits (at most ten).
        /// </summary>
        public static bool IsNaitNumberValid(string naitNumber)
        {
            return naitNumber != null && NaitNumberPattern.IsMatch(naitNumber.Trim());
        }

        private static IEnumerable<Dictionary<Header, ValueType>> Rows(Session session)
        {
            return session?.SessionData?.Rows ?? Enumerable.Empty<Dictionary<Header, ValueType>>();
        }

        private static string Eid(Dictionary<Header, ValueType> row, Header header)
        {
            return row.TryGetValue(header, out var value) ? value?.ToString() : null;
        }
    }
}
