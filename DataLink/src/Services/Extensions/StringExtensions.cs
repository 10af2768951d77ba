using System.Text.RegularExpressions;

namespace DataLink.Services.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for the addresses of automated test users (testuser-...@testcompany.example),
        /// whose activity is not tracked.
        /// </summary>
        public static bool IsTestUserEmail(this string email)
        {
            return Regex.Match(email ?? "", @"testuser-\S+@testcompany\.example").Success;
        }
    }
}
