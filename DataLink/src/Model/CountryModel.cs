/*
 * Provides country names and regions from a JSON resource, plus a fixed table of the countries the
 * app handles specially. The resource is parsed into a CountryList on first use and cached in a
 * static field. Both Countries and GetRegionsFor fill that field lazily before reading it. Each
 * Country keeps its regions as a JSON string, which is parsed again on every read of
 * ListOfRegions.
 */
using System.Collections.Generic;
using System.Linq;
using DataLink.UI.Translations;
using Newtonsoft.Json;

namespace DataLink.Model
{
    public class CountryModel
    {
        private static CountryList countryList;

        private static CountryList GetCountryList()
        {
            string json = Properties.Resources.Countries;
            CountryList countryList = JsonConvert.DeserializeObject<CountryList>(json);
            return countryList;
        }

        public static List<string> Countries
        {
            get
            {
                // The list loads on first access only. Later reads reuse it, and each read returns
                // a new list of names.
                if (countryList == null) countryList = GetCountryList();
                return countryList.Countries.Select(c => c.CountryName).ToList();
            }
        }

        /// <summary>
        /// The keys are country ids. The entries leave CountryId at its default of 0, so the id is
        /// available only from the dictionary key. Display names come from the translations
        /// resource when the table is initialised.
        /// </summary>
        public static Dictionary<int, DatalinkCountry> DataLinkCountryList = new Dictionary<int, DatalinkCountry>
        {
            {
                11, new DatalinkCountry
                {
                    CountryEnglishName = "Australia",
                    CountryName = Translations.Australia
                }
            },
            {
                150, new DatalinkCountry
                {
                    CountryEnglishName = "New Zealand",
                    CountryName = Translations.NewZealand
                }
            },
            {
                206, new DatalinkCountry
                {
                    CountryEnglishName = "Uruguay",
                    CountryName = Translations.Uruguay
                }
            },
            {
                0, new DatalinkCountry
                {
                    CountryEnglishName = "Other",
                    CountryName = Translations.SettingsViewModelOther
                }
            },
        };

        public static List<string> GetRegionsFor(string countryName)
        {
            if (countryList == null) countryList = GetCountryList();
            // First throws InvalidOperationException when no country has exactly this name, and
            // the match is case-sensitive.
            var country = countryList.Countries.First(c => c.CountryName == countryName);
            return country.ListOfRegions;
        }
    }

    public class CountryList
    {
        public List<Country> Countries { get; set; }
    }

    public class Country
    {
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        public string Regions { get; set; }
        public List<string> ListOfRegions => JsonConvert.DeserializeObject<List<string>>(Regions);
        public string Jstz { get; set; }
    }

    public class DatalinkCountry
    {
        public int CountryId { get; set; }
        public string CountryEnglishName { get; set; }
        public string CountryName { get; set; }
    }
}
