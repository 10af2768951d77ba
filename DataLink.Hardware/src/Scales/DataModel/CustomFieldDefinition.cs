/*
 * Pairs a custom field name with its list of textual values.
 */
using System.Collections.Generic;

namespace DataLink.Hardware.Scales.DataModel
{
    public class CustomFieldDefinition
    {
        public string FieldName { get; set; }
        public List<string> TextualValue { get; set; }
    }
}
