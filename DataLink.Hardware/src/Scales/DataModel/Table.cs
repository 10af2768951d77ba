/*
 * Holds a grid of ordered headers and rows keyed by header, with equality, a text form whose hash
 * serves as the object's hash, and a report of where two tables differ.
 */
using DataLink.Hardware.Scales.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataLink.Hardware.Scales.DataModel
{
    public class Table: IEquatable<Table>
    {
        public List<Header> Headers { get; set; }
        public List<Dictionary<Header, ValueType>> Rows { get; set; }

        /// <summary>
        /// Returns "" when nothing differs. Headers are compared in order, and rows are paired by
        /// position from 1 and compared with SequenceEqual, so rows past the shorter table are not
        /// checked. For example, a difference in row 3 of 10 adds "--&gt; Row 3/10 mismatch:".
        /// </summary>
        public string DescribeDiscrepancies(Table other)
        {
            var result = "";
            if (!Headers.SequenceEqual(other.Headers))
                result += "Headers mismatch: \n" + string.Join(",", Headers) + "\n!=\n" + string.Join(",", other.Headers) + "\n";

            result += Rows
                .Zip(Enumerable.Range(1, Rows.Count), (r, n) => new {Row = r, Number=n})
                .Zip(other.Rows, (pack, r) => !pack.Row.SequenceEqual(r) ? "--> Row " + pack.Number + "/" + Rows.Count + " mismatch: " + string.Join(",", pack.Row) + "\n !=: \n" + string.Join(",", r) + "\n" : "")
                .Aggregate ("", (l, r) => l + r);
            return result;
        }
        public bool Equals(Table other)
        {
            // Row counts are compared first; rows are then checked pair by pair, and &
            // evaluates every pair.
            return Headers.SequenceEqual(other.Headers) && Rows.Count == other.Rows.Count && Rows.Zip(other.Rows, (l, r) => l.DictionaryEqual(r)).Aggregate(true, (l, r) => l & r);
        }

        public override string ToString()
        {
            return string.Format("[Table:\nHeaders={0},\nRows={1}]", "[" + string.Join(",", Headers) + "]", "[" + string.Join("\n", Rows.Select(r => r.ToDebugString())) + "]");
        }
        /// <summary>
        /// Tables hash equally only when their ToString text is identical.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }
}
