/*
 * Builds one trait definition from a trait element: it reads the name, flags and identifier,
 * derives the Key under which session and animal fields name the trait, and builds a Header whose
 * raw format the importer later numbers. Identifiers starting with ttf get only a dxt: key and no
 * Header.
 */
using DataLink.Hardware.Scales.DataModel;
using System;
using System.Linq;
using System.Xml.Linq;

namespace DataLink.Hardware.Scales.WifiBasedScales
{
    public class Trait
    {
        private static string ads = "{http://www.ads.org/AnimalDataSchema}";

        public string InternalIdentifier { get; set; }
        public DataModel.DataType Type { get; set; }
        public bool IsId { get; set; }
        public bool IsLifeData { get; set; }
        public string Name { get; set; }
        public string MappedTo { get; set; }
        public string Key { get; set; }
        public DataModel.Header Header { get; set; }

        /// <summary>
        /// The name and internalIdentifier descendants and the isID and use attributes are
        /// required, since First throws without them; mappedTo may be absent.
        /// </summary>
        public Trait(XElement trait, DataModel.DataType dt)
        {
            Type = dt;
            Name = trait.Descendants().First(p => p.Name == ads + "name").Value;
            IsId = trait.Attributes().First(p => p.Name == "isID").Value == "true";
            IsLifeData = trait.Attributes().First(p => p.Name == "use").Value == "lifeData";
            MappedTo = trait.Attributes().FirstOrDefault(p => p.Name == "mappedTo")?.Value;
            InternalIdentifier = trait.Descendants().First(p => p.Name == ads + "internalIdentifier").Value;

            if (InternalIdentifier.StartsWith("ttf"))
            {
                Key = "dxt:" + InternalIdentifier;
            }
            else
            {
                // Make a decision based on what the XML tells us
                if (MappedTo == "ads:timestamp")
                    Type = DataType.Time;

                // The key is mappedTo when present, otherwise the name with dxl: for life data or
                // dxs: for session data, so a life-data trait named Breed without mappedTo gets
                // dxl:Breed.
                Key = MappedTo;
                if (Key == null)
                {
                    Key = IsLifeData ? "dxl:" + Name : "dxs:" + Name;
                }

                // Weight, date and time keys get fixed prefixes; every other trait gets F0 for
                // life data or C0 otherwise, then a type letter and the name, so a numeric session
                // trait Score gives C0NScore, whose 0 the importer replaces with a running number.
                if (Key == "ads:weight")
                    Header = new DataModel.Header("DWN" + Name, IsId);
                else if (Key == "ads:datestamp")
                    Header = new DataModel.Header("RDD" + Name, IsId);
                else if (Key == "ads:timestamp")
                    Header = new DataModel.Header("RTT" + Name, IsId);
                else
                {
                    if (IsLifeData)
                        Header = new DataModel.Header("F0" + LetterForDataType(Type) + Name, IsId);
                    else
                        Header = new DataModel.Header("C0" + LetterForDataType(Type) + Name, IsId);
                }
            }
        }

        private string LetterForDataType(DataType dt)
        {
            switch (dt)
            {
                case (DataType.Alphanumeric):
                    return "A";
                case (DataType.Numeric):
                    return "N";
                case (DataType.Custom):
                    return "O";
                case (DataType.Date):
                    return "D";
                case (DataType.Time):
                    return "T";
                default:
                    return "?";
            }
        }

        public override string ToString()
        {
            return $"Trait with Key={Key}, Name={Name}, DataType={Type.ToString()}, IsLifeData={IsLifeData}, Header={Header}";
        }

    }
}
