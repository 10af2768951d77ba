namespace DataLink.Hardware.Scales.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public static class Tools
    {
        /// <summary>
        /// Searches the whole exception tree: the exception itself, each inner exception of an
        /// AggregateException, and then InnerException. A null exception gives false.
        /// </summary>
        public static bool TestException(Exception e, Func<Exception, bool> test)
        {
            if (e == null) return false;
            if (test(e)) return true;
            if (e is AggregateException)
            {
                var elist = ((AggregateException)e).InnerExceptions;
                if (elist != null
                    &&
                    elist.Select(inner => TestException(inner, test))
                        .FirstOrDefault(r => r) == true)
                {
                    return true;
                }
            }

            return TestException(e.InnerException, test);
        }

        /// <summary>
        ///     Does a deep compare on the objects using reflection. For our purposes it will work on
        ///     all subclasses of Meta.
        /// </summary>
        /// <param name="l">Left compare.</param>
        /// <param name="r">Right compare.</param>
        /// <returns>true if equal, false otherwise.</returns>
        public static bool ReflectiveEquals(this object l, object r)
        {
            if (l == null && r == null) return true;
            if (l == null || r == null) return false;

            Type t = l.GetType();
            if (r.GetType() != t) return false;

            // Keeps only the readable properties whose values differ by Equals. Collections are
            // usually different instances, so they need the second pass below.
            var props = t.GetProperties().Select(p => (p, p.CanRead && Equals(p.GetValue(l, null), p.GetValue(r, null)) || !p.CanRead)).Where(p => !p.Item2);

            if (!props.Any()) return true;

            props = props.Where(c =>
            {
                Type tprop = c.Item1.PropertyType;

                // PropertyType.Name is never "string", so any generic collection that implements
                // IEnumerable is compared element by element.
                if (tprop.GenericTypeArguments.Any() && typeof(System.Collections.IEnumerable).IsAssignableFrom(tprop) && tprop.Name != "string")
                {
                    var sequenceEquals = typeof(System.Linq.Enumerable).GetMethods().Where(m => m.Name == "SequenceEqual");

                    var sequenceEqualsGeneric =
                        sequenceEquals.OrderBy(m => m.ToString()).First();
                    var sequenceEqualsGenericWithType = sequenceEqualsGeneric.MakeGenericMethod(tprop.GenericTypeArguments[0]);

                    var lVal = c.Item1.GetValue(l, null);
                    var rVal = c.Item1.GetValue(r, null);

                    // Null on one side only counts as a difference. When both are null,
                    // SequenceEqual is called with nulls, which throws.
                    if ((lVal != null || rVal != null) && (lVal == null || rVal == null)) return true;

                    // Properties that differ but are not generic collections are kept, so they
                    // still make the result false.
                    return !(bool)sequenceEqualsGenericWithType.Invoke(null, new List<object> { lVal, rVal }.ToArray());
                }

                return true;
            });

            return props.Any() ? false : true;
        }

        /// <summary>
        ///     Does a deep description on the object using reflection.
        /// </summary>
        /// <param name="o">The object to describe.</param>
        /// <returns>the description</returns>
        public static String ReflectiveDescribe(this object o)
        {
            if (o == null) return "(null)";

            Type t = o.GetType();
            // DateTime values use the round-trip "o" format so that Kind and fractions show up.
            // Other values use their ToString.
            return string.Join("", t.GetProperties().Select(p => !p.CanRead ? "" : p.Name + ": '" + (p.PropertyType == typeof(DateTime) ? ((DateTime)p.GetValue(o, null)).ToString("o") : (p.GetValue(o, null)))  + "'\n"));
        }

        public static string ToDebugString<TKey, TValue>(
            this IDictionary<TKey, TValue> dictionary)
        {
            // Sorting by key gives the same text whatever order the entries were added in. Keys
            // must be comparable.
            return "{" + string.Join(" , ", dictionary.OrderBy(kv => kv.Key).Select(kv => "'" + kv.Key + "' : '" + kv.Value + "'").ToArray()) + "}";
        }

        /// <summary>
        /// Keeps the wall clock fields and drops ticks below one millisecond. It only relabels the
        /// time as UTC, with no offset conversion.
        /// </summary>
        public static DateTime CastToFakeUtc(this DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond, DateTimeKind.Utc);
        }

        // See that in general, we're usually casting times from DateTimes that are local relative to the
        // XRP/legacy XRS, NOT UTC. So we need a method that doesn't do toUniversalTime() on offsets - some classes in the app
        // may assume otherwise, so use sparingly.
        public static DateTime CastToUnspecifiedTimeZone(this DateTime dateTime)
        {
            // Example: 10:00 local becomes 10:00 Unspecified, not shifted by the phone's time zone
            // offset.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Compares the dictionary to another dictionary based on the default equality comparer for TValue.
        /// </summary>
        public static bool DictionaryEqual<TKey, TValue>(
            this IDictionary<TKey, TValue> first,
            IDictionary<TKey, TValue> second)
        {
            return DictionaryEqual(first, second, null);
        }

        /// <summary>
        /// Compares the dictionary to another dictionary based on the supplied equality comparer for TValue.
        /// </summary>
        public static bool DictionaryEqual<TKey, TValue>(
            this IDictionary<TKey, TValue> first,
            IDictionary<TKey, TValue> second,
            IEqualityComparer<TValue> valueComparer)
        {
            if (ReferenceEquals(first, second))
                return true;
            if ((first == null) || (second == null))
                return false;
            // With equal counts, finding every key of first in second means the two key sets are
            // the same.
            if (first.Count != second.Count)
                return false;

            valueComparer = valueComparer ?? EqualityComparer<TValue>.Default;

            foreach (var kvp in first)
            {
                TValue secondValue;
                if (!second.TryGetValue(kvp.Key, out secondValue))
                    return false;
                if (!valueComparer.Equals(kvp.Value, secondValue))
                    return false;
            }
            return true;
        }

        public static IDictionary<TKey, TValue> MergeWith<TKey, TValue>(Func<TValue, TValue, TValue> mergeFunc, IDictionary<TKey, TValue> d1, IDictionary<TKey, TValue> d2)
        {
            // Union removes only pairs equal in both key and value. A key found with two different
            // values is folded through mergeFunc in the order d1 then d2.
            return d1.Union(d2).GroupBy(a => a.Key).ToDictionary(a => a.Key, a => a.Aggregate((arg1, arg2) => new KeyValuePair<TKey, TValue>(arg1.Key, mergeFunc(arg1.Value, arg2.Value))).Value);
        }
    }
}
