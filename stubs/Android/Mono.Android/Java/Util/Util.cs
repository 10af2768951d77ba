// Stand-in for java.util UUID and Locale (Mono.Android), over System.Guid and the current culture.
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
    [Register("java/util/UUID", DoNotGenerateAcw = true)]
    public sealed class UUID : Java.Lang.Object
    {
        UUID(Guid value)
        {
            Value = value;
        }

        internal Guid Value { get; }

        public static UUID FromString(string name) =>
            Guid.TryParse(name, out var g) ? new UUID(g) : throw new Java.Lang.IllegalArgumentException("Invalid UUID string: " + name);

        public override string ToString() => Value.ToString();

        public override bool Equals(object obj) => obj is UUID u && u.Value == Value;

        public override int GetHashCode() => Value.GetHashCode();
    }

    [Register("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object
    {
        readonly CultureInfo culture;

        Locale(CultureInfo culture)
        {
            this.culture = culture;
        }

        public static Locale Default => new Locale(CultureInfo.CurrentCulture);

        /// <summary>Java's form: language, then "_" and the country, e.g. "en_US"; empty for the invariant culture.</summary>
        public override string ToString() => culture.Name.Replace('-', '_');
    }
}
