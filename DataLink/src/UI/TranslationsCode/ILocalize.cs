/*
 * Reports the current culture and lets callers set a different locale.
 */
using System.Globalization;

namespace DataLink.UI.TranslationsCode
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();

        void SetLocale(CultureInfo ci);
    }
}
