/*
 * Converts event names into hyphenated, capitalised names that begin with "App-". FormatEventName
 * maps known lowercase names through the translations table, turns underscores into hyphens,
 * inserts a hyphen before each inner capital, capitalises every segment and adds the prefix when
 * it is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DataLink.Cloud
{
    public static class IntercomHelper
    {
        /// <summary>
        /// Adds a hyphen before an uppercase letter unless it is the first character or already
        /// follows a hyphen, so "LoginFailed" becomes "Login-Failed".
        /// </summary>
        static string AddHyphens(string s)
        {
            var newString = new StringBuilder();
            foreach (var c in s.Select(c => c))
            {
                if (char.IsUpper(c) && (newString.Length > 0)
                    && (!(newString.ToString().EndsWith("-"))))
                {
                    newString.Append('-');
                }

                newString.Append(c);
            }

            return newString.ToString();
        }

        /// <summary>
        /// Uppercases the first character and each character after a hyphen; other characters stay
        /// as they are.
        /// </summary>
        static string Capitalize(string s)
        {
            var newString = new StringBuilder();
            foreach (var c in s.Select(c => c))
            {
                if ((newString.Length == 0) || (newString.ToString().EndsWith("-")))
                {
                    newString.Append(char.ToUpper(c));
                } else
                {
                    newString.Append(c);
                }

               
            }

            return newString.ToString();
        }

        static Dictionary<string, string> translations = new Dictionary<string, string>{
            { "appopen", "App-Open" }
        };

        /// <summary>
        /// Example: "appOpen" matches "appopen" and becomes "App-Open", which passes the later
        /// steps unchanged; "screen_view" becomes "App-Screen-View".
        /// </summary>
        public static string FormatEventName(string eventName)
        {
            if (translations.ContainsKey(eventName.ToLower()))
                eventName = translations[eventName.ToLower()];

            eventName = eventName.Replace('_', '-');
            eventName = AddHyphens(eventName);
            eventName = Capitalize(eventName);

            if (!eventName.StartsWith("App-"))
                eventName = "App-" + eventName;

            return eventName;
        }
    }

   
}
