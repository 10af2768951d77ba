/*
 * Holds the app's persisted settings and account state in one object: profile and country, NAIT
 * and NLIS credentials and numbers, the farm list and default farm, hidden-menu options and device
 * metadata. As an IStorable it gives the same primary key from every instance and supplies no
 * extra JSON converters. Equality is handed to the ReflectiveEquals helper. IsNaitReady combines
 * the NAIT fields into one yes/no check.
 */
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataLink.DataLinkLogic
{
    public class ApplicationModel : IEquatable<ApplicationModel>, IStorable<string>
    {
        public Dictionary<string, object> LegacyAppSettings;
        public int CountryId { get; set; } = 0;
        public string Country { get; private set; }
        public string Email { get; set; }
        public string MiHubUserId { get; set; }
        public string JwtJson { get; set; }
        public string Proxy { get; set; } = null;
        public bool PlaysMusic { get; set; } = false;
        public bool AlertLogging { get; set; } = false;
        public bool IncludeLocationInEmail { get; set; }
        public DateTime? LastSkipDate { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so entries can be added to a fresh model
        /// without a null check.
        /// </summary>
        public List<string> Migrations { get; set; } = new List<string>();

        #region Nait
        public string NaitUsername { get; set; }
        public string NaitPassword { get; set; }
        public string NaitNumber { get; set; }
        public IEnumerable<string> NaitNumbers { get; set; }
        #endregion

        #region Nlis
        public string NlisUserName { get; set; }
        public string NlisPassword { get; set; }
        public string NlisNumber { get; set; }
        public string NlisEmail { get; set; }
        public IEnumerable<string> NlisNumbers { get; set; }
        public NlisAccountType NlisAccountType { get; set; }
        #endregion

        #region Farm
        /// <summary>
        /// Each farm is a named tuple of name, id and country. DefaultFarmId is nullable, so having
        /// no default stays distinct from every id value.
        /// </summary>
        public List<(string name, int id, string country)> Farms { get; set; }
        public int? DefaultFarmId { get; set; }
        #endregion

        #region Secret Menu

        public bool SecretMenuActive { get; set; }
        public EnvironmentType Environment { get; set; }
        public bool VerboseKibana { get; set; }

        #region System Metadata

        public string DataLinkXamarinSoftwareVersion { get; set; }
        public string MobileDeviceName { get; set; }
        public string MobileDeviceModel { get; set; }
        public string MobileDeviceOSVersion { get; set; }
        public string MobileDeviceSoftwareSerialNumber { get; set; }

        #endregion

        #endregion

        public ApplicationModel()
        {
            if (NlisEmail == null && !string.IsNullOrWhiteSpace(NlisUserName))
            {
                // Migration for nlis email
                NlisEmail = Email;
            }
        }

        public string GetConsoleFormattedNaitNumbers()
        {
            // Joins the numbers with commas and no spaces. For example, ["A1", "B2"] gives
            // "A1,B2", and an empty sequence gives an empty string.
            return string.Join(",", NaitNumbers);
        }

        public bool IsNaitReady()
        {
            // The list counts only when it exists, has at least one entry and holds no null or
            // empty entry. For example, ["123", ""] fails.
            var naitNumbersSet = NaitNumbers != null && NaitNumbers.Any() && !NaitNumbers.Any(string.IsNullOrEmpty);

            // Both credentials must be non-blank, plus either a non-blank single NaitNumber or a
            // valid list. A user with only NaitNumber set still qualifies.
            var naitLoginSet =
                !string.IsNullOrWhiteSpace(NaitUsername)
                && !string.IsNullOrWhiteSpace(NaitPassword)
                && (!string.IsNullOrWhiteSpace(NaitNumber) || naitNumbersSet);

            return naitLoginSet;
        }

        public bool Equals(ApplicationModel other)
        {
            return this.ReflectiveEquals(other);
        }

        public JsonConverter[] GetJsonConverters()
        {
            // The array is empty, so Newtonsoft serializes this model with its default handling.
            return new JsonConverter[]
            {
            };
        }

        public string GetPrimaryKey()
        {
            // Every instance returns this same constant, so each stored model is addressed by one
            // key.
            return "OnlySingleInstance";
        }
    }
}
