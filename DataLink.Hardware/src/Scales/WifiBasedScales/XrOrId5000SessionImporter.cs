/*
 * Turns one trait definition document and a set of session documents into a table of headers and
 * rows. The constructor works in a fixed order: traits first, since treatment metadata and every
 * later lookup use that dictionary; then treatments, animal life data and one session record per
 * session animal; then it keeps only the traits those records use, sorts them by trait-name order
 * and gives life-data and session headers running numbers. GetSessionData adds the treatment
 * headers, renumbers them and emits one row per session record with a cell for every header.
 * Header objects held by traits and treatments are changed in place and used as row keys.
 */
using DataLink.Hardware.Scales.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DataLink.Hardware.Scales.WifiBasedScales
{
    public class XrOrId5000SessionImporter
    {
        private XDocument _traitsXDoc;
        private List<XDocument> _sessionXDocuments;
        private List<string> _traitNameSequence;

        private bool debugEnabled = false;

        private static string ads = "{http://www.ads.org/AnimalDataSchema}";

        private Dictionary<string, DataModel.DataType> _traitTypes = new Dictionary<string, DataType>
        {
            { ads + "numeric", DataType.Numeric },
            { ads + "text", DataType.Alphanumeric },
            { ads + "lov", DataType.Custom },
            { ads + "dateTrait", DataType.Date }

        };

        private Dictionary<string, Trait> _traits = new Dictionary<string, Trait>();
        private Dictionary<string, Animal> _animals = new Dictionary<string, Animal>();
        private Dictionary<string, TreatmentMetaData> _treatments = new Dictionary<string, TreatmentMetaData>();
        private List<SessionRecord> _sessionRecords = new List<SessionRecord>();

        /// <summary>
        /// Keys of traits that appear in at least one session record, plus ads:weight; they decide
        /// which trait columns the table gets.
        /// </summary>
        private HashSet<string> _traitsInUse = new HashSet<string>();

        public XrOrId5000SessionImporter(XDocument traitsXDoc, List<XDocument> sessionXDocuments, XDocument orderDefiningTraitsXDoc = null)
        {
            _traitsXDoc = traitsXDoc;
            _sessionXDocuments = sessionXDocuments;

            // Collects the name of every trait element in document order, from the order-defining
            // document when given, else from the traits document; positions in this list order the
            // columns, and a name not found gives index -1, which sorts ahead of all listed names.
            _traitNameSequence = (orderDefiningTraitsXDoc ?? traitsXDoc).Descendants()
                                    .Where(p => _traitTypes.Keys.ToList().Contains(p.Name.ToString()))
                                    .Select(t => t.Descendants().First(p => p.Name == ads + "name").Value)?
                                    .ToList();

            // Create dictionary of traits
            foreach (string tt in _traitTypes.Keys)
            {
                foreach (var trait in _traitsXDoc.Descendants().Where(p => p.Name == tt))
                {
                    var dataType = _traitTypes[tt];
                    var t = new Trait(trait, dataType);

                    // When two traits share a key, the first one read stays unless a later one has
                    // isID set, which replaces it.
                    if (_traits.ContainsKey(t.Key))
                    {
                        if (t.IsId)
                            _traits[t.Key] = t;
                    }
                    else
                    {
                        _traits.Add(t.Key, t);
                    }
                }
            }
            foreach (var d in _sessionXDocuments)
            {
                // Each session document must have a body element, as the next line dereferences
                // it; a missing treatments element is allowed.
                var body = d.Elements().FirstOrDefault(p => p.Name == ads + "body");
                var treatments = body.Elements().FirstOrDefault(p => p.Name == ads + "treatments");
                if (treatments != null)
                {
                    foreach (var treatment in treatments.Elements().Where(p => p.Name == ads + "treatment"))
                    {
                        var reference = treatment.Attributes().First(p => p.Name == "reference").Value;
                        var productCode = treatment.Elements().First(p => p.Name == ads + "product").Value;

                        // Treatments are keyed by the metadata's TreatmentId, so a later document
                        // with the same id replaces the earlier one.
                        var m = new TreatmentMetaData(reference, productCode, _traits);
                        _treatments[m.TreatmentId] = m;
                    }
                }
            }

            // Find all treatment ids we are using
            var treatmentIdsInSessions = new HashSet<string>();
            foreach (var d in _sessionXDocuments)
            {
                var body = d.Elements().FirstOrDefault(p => p.Name == ads + "body");
                var sessions = body.Elements().FirstOrDefault(p => p.Name == ads + "sessions");
                // Only the first session of each document is read, and sessions, session and
                // animals must all exist here.
                var session = sessions.Elements().FirstOrDefault(p => p.Name == ads + "session");
                var animals = session.Elements().FirstOrDefault(p => p.Name == ads + "animals");
                foreach (var animal in animals.Elements().Where(p => p.Name == ads + "animal"))
                {
                    foreach (var animaltc in animal.Elements())
                    {
                        if (animaltc.Name == ads + "treatment")
                        {
                            var reference = animaltc.Attributes().First(p => p.Name == "reference").Value;
                            if (!treatmentIdsInSessions.Contains(reference))
                                treatmentIdsInSessions.Add(reference);
                        }
                    }
                }
            }


            var keysForProductCodeDosages = _traits.Keys.Where(k => k.StartsWith("dxt:ttf") && k.EndsWith("_drugdosage")).ToList();
            foreach (var keyForProductCodeDosage in keysForProductCodeDosages)
            {
                var traitForProductCodeDosage = _traits[keyForProductCodeDosage];
                // Characters 3 to 6 of the identifier are parsed as a number and turned back into
                // text, so ttf0012_drugdosage gives 12 without leading zeros, and that text is
                // compared with the references gathered above; non-digits there make Convert
                // throw.
                var treatmentId = Convert.ToInt32(traitForProductCodeDosage.InternalIdentifier.Substring(3, 4)).ToString();

                // Add TreatmentMetaData for id before reading treatments from animals
                if (!_treatments.ContainsKey(treatmentId) && treatmentIdsInSessions.Contains(treatmentId))
                {
                    // The dosage trait's name is passed as the product code, and metadata is
                    // created only for ids that some animal references but no treatment element
                    // defined.
                    var m = new TreatmentMetaData(treatmentId, traitForProductCodeDosage.Name, _traits);
                    _treatments[m.TreatmentId] = m;
                }
            }

            foreach (var d in _sessionXDocuments)
            {
                var body = d.Elements().FirstOrDefault(p => p.Name == ads + "body");
                // Animal life data comes from the body's own animals element, while session
                // records below come from body/sessions/session/animals; animals with the same
                // internal id overwrite each other.
                var animals = body.Elements().FirstOrDefault(p => p.Name == ads + "animals");
                if (animals != null)
                {
                    foreach (var animal in animals.Elements().Where(p => p.Name == ads + "animal"))
                    {
                        var a = new Animal(animal);

                        _animals[a.Xr5000InternalAnimalId] = new Animal(animal);
                    }
                }
            }

            // Create session records
            foreach (var d in _sessionXDocuments)
            {
                var body = d.Elements().FirstOrDefault(p => p.Name == ads + "body");
                var sessions = body.Elements().FirstOrDefault(p => p.Name == ads + "sessions");
                var session = sessions.Elements().FirstOrDefault(p => p.Name == ads + "session");
                var animals = session.Elements().FirstOrDefault(p => p.Name == ads + "animals");
                foreach (var animal in animals.Elements().Where(p => p.Name == ads + "animal"))
                {
                    var s = new SessionRecord(animal);

                    if (s.Xr5000InternalAnimalId != null)
                    {
                        // A session record whose animal id has no entry from the body's animals
                        // makes the indexer throw; life data then overwrites any session field
                        // with the same key.
                        var animalRecord = _animals[s.Xr5000InternalAnimalId];
                        // Add animal lifedata to each session record
                        foreach (var kvp in animalRecord.LifeData)
                            s.Fields[kvp.Key] = kvp.Value;
                    }

                    _sessionRecords.Add(s);
                }
            }

            // Find traits in use from imported session data
            foreach (var s in _sessionRecords)
            {
                foreach (var key in s.Fields.Keys)// "ads:treatment" is a special key we will deal with later
                {
                    if (key != "ads:treatment")
                    {
                        // Fields whose key matches no trait are skipped, so they never become
                        // columns.
                        if (!_traitsInUse.Contains(key) && _traits.ContainsKey(key))
                        {
                            _traitsInUse.Add(key);
                        }
                    }
                }
            }

            // Add required traits
            _traitsInUse.Add(_traits.Where(t => t.Key == "ads:weight").First().Key);


            var keys = _traitsInUse.ToList();

            // List.Sort is not stable, so keys whose trait names have equal positions, including
            // -1, may come out in any order.
            keys.Sort((l, r) =>
             (_traitNameSequence.IndexOf(_traits[l].Name).CompareTo(_traitNameSequence.IndexOf(_traits[r].Name))));


            // Life-data and other session headers get separate running counters in sorted order:
            // for keys Breed (F0ABreed), Score (C0NScore) and Sex (F0ASex) the results are
            // F0ABreed, C0NScore and F1ASex with field ids F0, C0 and F1. Weight, date and time
            // headers keep their raw format.
            int increasingFid = 0;
            int increasingCid = 0;

            foreach (var id in keys)
            {
                var rawFormat = _traits[id].Header.RawFormat;
                if (rawFormat.StartsWith("F0"))
                {
                    _traits[id].Header.FieldId = string.Format("F{0}", increasingFid);
                    // Substring(2) drops the F0 placeholder before the counter takes its place;
                    // the Header objects are changed in place, so the table later sees these ids.
                    _traits[id].Header.RawFormat = string.Format("F{0}{1}", increasingFid, rawFormat.Substring(2));

                    increasingFid = increasingFid + 1;
                }
                else if (_traits[id].Header.RawFormat.StartsWith("C0"))
                {
                    _traits[id].Header.FieldId = string.Format("C{0}", increasingCid);
                    _traits[id].Header.RawFormat = string.Format("C{0}{1}", increasingCid, rawFormat.Substring(2));

                    increasingCid = increasingCid + 1;
                }
            }
        }

        /// <summary>
        /// Numbers every treatment header with one shared T counter in dictionary order: with an
        /// expiry header a treatment uses five numbers, without one four, so two full treatments
        /// give T0-T4 and T5-T9. Each RawFormat keeps what follows its current id, so a renumbered
        /// header is renumbered again on the next call.
        /// </summary>
        private void RenumberTreatments()
        {
            int headerCount = 0;
            foreach (var key in _treatments.Keys)
            {
                var treatment = _treatments[key];

                // RawFormat must be rewritten before FieldId, since its Substring uses the length
                // of the old id: T3XYZ with FieldId T3 keeps XYZ and becomes T0XYZ.
                treatment.DoseHeader.RawFormat = string.Format("T{0}{1}", headerCount, treatment.DoseHeader.RawFormat.Substring(treatment.DoseHeader.FieldId.Length));
                treatment.DoseHeader.FieldId = string.Format("T{0}", headerCount);
                headerCount = headerCount + 1;

                treatment.BatchHeader.RawFormat = string.Format("T{0}{1}", headerCount, treatment.BatchHeader.RawFormat.Substring(treatment.BatchHeader.FieldId.Length));
                treatment.BatchHeader.FieldId = string.Format("T{0}", headerCount);
                headerCount = headerCount + 1;

                if (treatment.ExpiryDateHeader != null)
                {
                    treatment.ExpiryDateHeader.RawFormat = string.Format("T{0}{1}", headerCount, treatment.ExpiryDateHeader.RawFormat.Substring(treatment.ExpiryDateHeader.FieldId.Length));
                    treatment.ExpiryDateHeader.FieldId = string.Format("T{0}", headerCount);
                    headerCount = headerCount + 1;
                }

                treatment.DomesticSlaughterWithHoldingDateHeader.RawFormat = string.Format("T{0}{1}", headerCount, treatment.DomesticSlaughterWithHoldingDateHeader.RawFormat.Substring(treatment.DomesticSlaughterWithHoldingDateHeader.FieldId.Length));
                treatment.DomesticSlaughterWithHoldingDateHeader.FieldId = string.Format("T{0}", headerCount);
                headerCount = headerCount + 1;

                treatment.ExportSlaughterWithHoldingDateHeader.RawFormat = string.Format("T{0}{1}", headerCount, treatment.ExportSlaughterWithHoldingDateHeader.RawFormat.Substring(treatment.ExportSlaughterWithHoldingDateHeader.FieldId.Length));
                treatment.ExportSlaughterWithHoldingDateHeader.FieldId = string.Format("T{0}", headerCount);
                headerCount = headerCount + 1;
            }
        }



        /// <summary>
        /// Builds the output table from state the constructor prepared; each call renumbers the
        /// treatment headers again and rebuilds all rows, and the same Header objects go into
        /// Headers and serve as row keys, so both agree.
        /// </summary>
        public DataModel.Table GetSessionData()
        {
            var data = new DataModel.Table()
            {
                Headers = new List<DataModel.Header>(),
                Rows = new List<Dictionary<DataModel.Header, DataModel.ValueType>>()
            };

            // Trait headers are added in HashSet order, not in the sorted key order; the Sort
            // below sets the final column order.
            foreach (var i in _traitsInUse)
            {
                data.Headers.Add(_traits[i].Header);
            }

            RenumberTreatments();

            foreach (var m in _treatments.Values)
            {
                data.Headers.Add(m.DoseHeader);
                data.Headers.Add(m.BatchHeader);
                if (m.ExpiryDateHeader != null)
                    data.Headers.Add(m.ExpiryDateHeader);
                data.Headers.Add(m.DomesticSlaughterWithHoldingDateHeader);
                data.Headers.Add(m.ExportSlaughterWithHoldingDateHeader);
            }

            // Columns are ordered by where each header's UserReadableName sits in
            // _traitNameSequence; headers whose name is not listed get -1 and come first.
            data.Headers.Sort((l, r) =>
                 _traitNameSequence.IndexOf(l.UserReadableName).CompareTo(_traitNameSequence.IndexOf(r.UserReadableName)));


            foreach (var s in _sessionRecords)
            {
                var row = new Dictionary<DataModel.Header, DataModel.ValueType>();

                foreach (var tIdentifier in _traitsInUse)
                {
                    var trait = _traits[tIdentifier];
                    // A trait the record lacks gets an empty value of the trait's type, so every
                    // row has a cell for every trait column; ads:treatment is never among these
                    // traits.
                    string value = s.Fields.Keys.Contains(tIdentifier) ? s.Fields[tIdentifier] : "";
                    row[trait.Header] = new DataModel.ValueType(value, trait.Type);
                }

                // Add empty values for treatment
                foreach (var m in _treatments.Values)
                {
                    // Every row first gets blank cells for every treatment, so rows without that
                    // treatment still cover all treatment columns; the loop below overwrites the
                    // cells of treatments this record has.
                    row[m.DoseHeader] = new DataModel.ValueType("", DataType.Numeric);
                    row[m.BatchHeader] = new DataModel.ValueType("", DataType.Alphanumeric);
                    if (m.ExpiryDateHeader != null)
                        row[m.ExpiryDateHeader] = new DataModel.ValueType("", DataType.Date);
                    row[m.DomesticSlaughterWithHoldingDateHeader] = new DataModel.ValueType("", DataType.Date);
                    row[m.ExportSlaughterWithHoldingDateHeader] = new DataModel.ValueType("", DataType.Date);
                }

                // Add treatment for this animal
                foreach (var tc in s.Treatments.Values)
                {
                    // Each of the record's treatments must have metadata in _treatments, else the
                    // indexer throws; the expiry cell is written only when that treatment has an
                    // expiry header.
                    row[_treatments[tc.TreatmentId].DoseHeader] = new DataModel.ValueType(tc.TreatmentDosage, DataType.Numeric);
                    row[_treatments[tc.TreatmentId].BatchHeader] = new DataModel.ValueType(tc.TreatmentBatch, DataType.Alphanumeric);
                    if (_treatments[tc.TreatmentId].ExpiryDateHeader != null)
                    {
                        row[_treatments[tc.TreatmentId].ExpiryDateHeader] = new DataModel.ValueType(tc.TreatmentExpiryDate, DataType.Date);
                    }
                    row[_treatments[tc.TreatmentId].DomesticSlaughterWithHoldingDateHeader] = new DataModel.ValueType(tc.TreatmentWithHoldingDate, DataType.Date);
                    row[_treatments[tc.TreatmentId].ExportSlaughterWithHoldingDateHeader] = new DataModel.ValueType(tc.TreatmentExportSlaughterDate, DataType.Date);
                }

                data.Rows.Add(row);
            }

            return data;
        }
    }
}
