/*
 * Defines two JSON shapes for Newtonsoft.Json to fill, each rooted in a "Parameter" array: One
 * entries give numeric settings by range, step, precision, address, byte count and coefficient,
 * and Two entries pair an address and byte count with lists of texts and values.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DataLink
{
    public class ParameterOne
    {
        /// <summary>
        /// The attribute pins the JSON key, so renaming the C# property leaves the file format
        /// unchanged; a missing key leaves the list null.
        /// </summary>
        [JsonProperty("Parameter")]
        public List<One> Parameter { get; set; }
    }

    public class One
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Type")]
        public int Type { get; set; }

        /// <summary>
        /// Decimal keeps values such as 0.1 exact, where double would round them.
        /// </summary>
        [JsonProperty("Minimum")]
        public decimal Minimum { get; set; }

        [JsonProperty("Maximum")]
        public decimal Maximum { get; set; }

        [JsonProperty("Increment")]
        public decimal Increment { get; set; }

        [JsonProperty("DecimalPlaces")]
        public int DecimalPlaces { get; set; }

        [JsonProperty("Operation")]
        public int Operation { get; set; }

        [JsonProperty("Address")]
        public int Address { get; set; }

        [JsonProperty("Bytes")]
        public int Bytes { get; set; }

        [JsonProperty("Coef")]
        public decimal Coef { get; set; }

        [JsonProperty("CoefIncrement")]
        public decimal CoefIncrement { get; set; }

        [JsonProperty("HasCOEF")]
        public string HasCOEF { get; set; } // 是否存在系数

        [JsonProperty("Values")]
        public List<string> Values { get; set; } // 存储Values字段的字符串列表
    }

    public class ParameterTwo
    {
        [JsonProperty("Parameter")]
        public List<Two> Parameter { get; set; }
    }

    public class Two
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Type")]
        public int Type { get; set; }

        [JsonProperty("Address")]
        public int Address { get; set; }

        [JsonProperty("Bytes")]
        public int Bytes { get; set; }

        [JsonProperty("Texts")]
        public List<string> Texts { get; set; }

        /// <summary>
        /// Items stay untyped, so each keeps the kind Newtonsoft.Json reads, such as a long for 3
        /// or a string for "3".
        /// </summary>
        [JsonProperty("Values")]
        public List<object> Values { get; set; }
    }
}
