/*
 * Turns one animal session element from a namespaced XML schema into flat string maps, and builds
 * header sets for treatment traits. SessionRecord walks each child element in document order. It
 * keeps the internal identifier apart, skips animalId and datetime, and files treatments by their
 * reference attribute. Every other element becomes a prefixed key in Fields. TreatmentMetaData
 * looks traits up by a key made from the zero-padded treatment id, and prefixes each trait name
 * with a header code. Treatment is a plain holder of raw strings that SessionRecord fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DataLink.Hardware.Scales.DataModel;
using NLog;
using NLog.Fluent;

namespace DataLink.Hardware.Scales.WifiBasedScales
{
    public class SessionRecord
    {
        /// <summary>
        /// Expanded "{uri}" form of the schema namespace, compared against XName values by string
        /// conversion; Replace later swaps this prefix for "ads:" to build field keys.
        /// </summary>
        static string ads = "{http://www.ads.org/AnimalDataSchema}";

        public string Xr5000InternalAnimalId { get; set; }
        public Dictionary<string, string> Fields { get; set; } // map="trait name" = value
        public Dictionary<string, Treatment> Treatments { get; set; } // map="Treatment_Id" = treatment details

        /// <summary>
        /// Both maps are created before the loop, so they are never null even for an empty element;
        /// a repeated element name overwrites the earlier value, so the last one wins.
        /// </summary>
        public SessionRecord(XElement sr)
        {
            Fields = new Dictionary<string, string>();
            Treatments = new Dictionary<string, Treatment>();
            //identification and treatments
            foreach (XElement ele in sr.Elements())
            {
                if (ele.Name == ads + "internalIdentifier")
                {
                    Xr5000InternalAnimalId = ele.Value;
                }
                else if (ele.Name == ads + "animalId")
                {
                    continue;
                }
                else if (ele.Name == ads + "datetime")
                {
                    continue;
                }
                else if (ele.Name == ads + "customSessionData")
                {
                    // First throws InvalidOperationException when a customSessionData element
                    // lacks a name or value child; a name "Sex" is stored under "dxs:Sex".
                    string customName = ele.Elements().First(p => p.Name == ads + "name").Value;
                    string customValue = ele.Elements().First(p => p.Name == ads + "value").Value;
                    Fields["dxs:" + customName] = customValue;
                }
                else if (ele.Name == ads + "treatment")
                {
                    // The reference attribute is required (First throws without it); missing
                    // optional children become empty strings rather than null, and a repeated
                    // reference replaces the earlier treatment.
                    Treatment treatment = new DataLink.Hardware.Scales.WifiBasedScales.Treatment
                    {
                        TreatmentId = ele.Attributes().First(p => p.Name == "reference").Value,
                        TreatmentDosage = ele.Elements().FirstOrDefault(p => p.Name == ads + "amount")?.Value ?? "",
                        TreatmentBatch = ele.Elements().FirstOrDefault(p => p.Name == ads + "batch")?.Value ?? "",
                        TreatmentExpiryDate = ele.Elements().FirstOrDefault(p => p.Name == ads + "expiry")?.Value ?? "",
                        TreatmentWithHoldingDate = ele.Elements().FirstOrDefault(p => p.Name == ads + "withholdingdate")?.Value ?? "",
                        TreatmentExportSlaughterDate = ele.Elements().FirstOrDefault(p => p.Name == ads + "exportslaughterdate")?.Value ?? "",
                    };
                    Treatments[treatment.TreatmentId] = treatment;
                }
                else if (ele.Name == ads + "weight")
                {
                    double result;
                    // A weight is kept only if it parses as an invariant-culture float, but the
                    // trimmed text is stored, not the number: " 412.5 " gives "412.5", while a
                    // blank or "abc" adds no entry.
                    if (!String.IsNullOrWhiteSpace(ele.Value) && double.TryParse(ele.Value.Trim(), System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture, out result))
                    {
                        Fields[ele.Name.ToString().Replace(ads, "ads:")] = ele.Value.Trim();
                    }
                }
                else
                {
                    Fields[ele.Name.ToString().Replace(ads, "ads:")] = ele.Value;
                }
            }
        }

        public override string ToString()
        {
            // Renders entries as "[key]='value'" joined by commas, in the dictionary's enumeration
            // order.
            string fields = string.Join(", ", Fields.Select(kvp => "[" + kvp.Key + "]='" + kvp.Value + "'"));
            string treatments = string.Join(", ", Treatments.Select(kvp => "[" + kvp.Key + "]='" + kvp.Value.ToString() + "'"));
            return "Session record with XR5000Id=" + Xr5000InternalAnimalId
                + "\nFields: " + fields
                + "\nTreatments: " + treatments
                + "\n";
        }
    }

    public class TreatmentMetaData
    {
        static string ads = "{http://www.ads.org/AnimalDataSchema}";

        public string TreatmentProductName { get; set; } //e.g. RANDOX RX-53
        public string TreatmentId { get; set; } //e.g. 101
        public Header DoseHeader { get; set; } //e.g. T0N
        public Header BatchHeader { get; set; } //e.g. T0A
        public Header ExpiryDateHeader { get; set; } //e.g. T0D
        public Header DomesticSlaughterWithHoldingDateHeader { get; set; } //e.g. T0D
        public Header ExportSlaughterWithHoldingDateHeader { get; set; } //e.g. T0D
        /// <summary>
        /// The dosage, batch and both withholding-date traits must exist, or the indexer throws
        /// KeyNotFoundException; int.Parse throws on a non-numeric id.
        /// </summary>
        public TreatmentMetaData(string treatmentId, string treatmentProductName, Dictionary<string, Trait> traits)
        {
            TreatmentId = treatmentId;
            TreatmentProductName = treatmentProductName;

            //pad the treatment_id to 4 digits.
            string treatmentIdPadded = string.Format("{0:D4}", int.Parse(TreatmentId));
            // D4 pads to at least four digits: id "101" gives "0101" and key "dxt:ttf0101", while
            // "12345" stays five digits.
            string keyTreatmentIdPortion = "dxt:ttf" + treatmentIdPadded; //"dxt:ttf0101";

            //parse each trait that we're interested in...
            Trait doseTrait = traits[keyTreatmentIdPortion + "_drugdosage"];
            // The header text is the code followed by the trait's Name, e.g. "T0N" plus the dosage
            // trait name.
            DoseHeader = new Header("T0N" + doseTrait.Name, false);
            Trait batchTrait = traits[keyTreatmentIdPortion + "_drugbatch"];
            BatchHeader = new Header("T0A" + batchTrait.Name, false);

            // Expiry is the only optional trait; when it is absent, ExpiryDateHeader stays null
            // and callers must allow for that.
            if (traits.ContainsKey(keyTreatmentIdPortion + "_drugexpiry"))
            {
                Trait expiryTrait = traits[keyTreatmentIdPortion + "_drugexpiry"];
                ExpiryDateHeader = new Header("T0D" + expiryTrait.Name, false);
            }

            Trait domSlaughterTrait = traits[keyTreatmentIdPortion + "_domesticslaughterwithholdingdate"];
            DomesticSlaughterWithHoldingDateHeader = new Header("T0D" + domSlaughterTrait.Name, false);

            Trait expSlaughterTrait = traits[keyTreatmentIdPortion + "_exportslaughterwithholdingdate"];
            ExportSlaughterWithHoldingDateHeader = new Header("T0D" + expSlaughterTrait.Name, false);
        }

        public override string ToString()
        {
            return "TreatmentName: id=" + TreatmentId + ", name=" + TreatmentProductName;
        }
    }

    /// <summary>
    /// All values stay as the raw strings read from the XML, so no date or number parsing happens
    /// here.
    /// </summary>
    public class Treatment
    {
        public string TreatmentId { get; set; } //e.g. 101
        public string TreatmentDosage { get; set; } //e.g. 1.5
        public string TreatmentBatch { get; set; } //e.g. A1234
        public string TreatmentExpiryDate { get; set; } //e.g. 2019-12-31
        public string TreatmentWithHoldingDate { get; set; } //e.g. 2015-01-24
        public string TreatmentExportSlaughterDate { get; set; } //e.g. 1900-01-01
        public override string ToString()
        {
            return "Treatment: id=" + TreatmentId
                + ", dose=" + TreatmentDosage
                + ", batch=" + TreatmentBatch
                + ", expirydate=" + TreatmentExpiryDate
                + ", WHD=" + TreatmentWithHoldingDate
                + ", ESD=" + TreatmentExportSlaughterDate;
        }
    }
}
