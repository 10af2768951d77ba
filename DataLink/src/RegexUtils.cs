using System.Text.RegularExpressions;

namespace DataLink
{
    public static class RegexUtils
    {
        /// <summary>
        /// True when the text is not empty and holds only digits and English letters.
        /// </summary>
        public static bool IsNumAndEnCh(string input)
        {
            return input != null && Regex.IsMatch(input, "^[A-Za-z0-9]+$");
        }
    }
}
