/*
 * Reads one animal element of the animal data schema into its internal id and a flat LifeData
 * dictionary; the session importer copies those entries into every session record of the same
 * animal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DataLink.Hardware.Scales.WifiBasedScales
{
    public class Animal
    {
        private static string ads = "{http://www.ads.org/AnimalDataSchema}";

        public string Xr5000InternalAnimalId { get; set; }

        public Dictionary<string, string> LifeData { get; set; }

        /// <summary>
        /// Each child element is read once. internalIdentifier only sets the id. customLifeTimeData
        /// must hold name and value children, since First throws otherwise, and is stored as
        /// dxl:name. Any other element keeps its name with the schema namespace turned into ads:,
        /// so {namespace}sex becomes ads:sex. A repeated key keeps the last value.
        /// </summary>
        public Animal(XElement animal)
        {
            LifeData = new Dictionary<string, string>();
            foreach (XElement e in animal.Elements())
            {
                if (e.Name == ads + "internalIdentifier")
                {
                    Xr5000InternalAnimalId = e.Value;
                }
                else if (e.Name == ads + "customLifeTimeData")
                {
                    var name = e.Elements().First(p => p.Name == ads + "name").Value;
                    var value = e.Elements().First(p => p.Name == ads + "value").Value;
                    LifeData["dxl:" + name] = value;
                }
                else
                {
                    LifeData[e.Name.ToString().Replace(ads, "ads:")] = e.Value;
                }
            }
        }

        public override string ToString()
        {
            var lifedataPairs = string.Join(", ", LifeData.Select(kvp => "[" + kvp.Key + "]='" + kvp.Value + "'"));
            return $"Animal with XR5000Id={Xr5000InternalAnimalId}: {lifedataPairs}";
        }
    }
}
