using System.Text.RegularExpressions;

namespace DataLink.UI.Helpers
{
    /// <summary>
    /// Checks the form of an email address: one @, a local part and a dotted domain, no spaces.
    /// </summary>
    public static class EmailValidator
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

        public static bool IsValidEmail(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && EmailPattern.IsMatch(email.Trim());
        }
    }
}
