/*
 * Holds one downloaded session: its SessionMeta, a table of headers and rows, an audit key and
 * optional coordinates. It is storable under its meta. Equality and hashing use only Meta and
 * SessionData. In JSON, Headers is an array of {RawFormat, IsId} objects and each row is an array
 * of string cells in header order. Reading rebuilds the headers first, then maps each cell by
 * position to a header and parses it with that header's DataType, so Headers must come before
 * Rows, which is the order SerialiseWithWriter uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel.SessionDataLayout;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Hardware.ScaleSync;
using DataLink.Hardware.Scales.DataModel.SessionDataLayout;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NLog;

namespace DataLink.Hardware.Scales.DataModel
{
	public class Session : IEquatable<Session>, IStorable<SessionMeta>, IManualSerialisation<Session>
	{
		public DateTime CreatedAt { get; set; }

		public SessionMeta Meta { get; set; }

		public Table SessionData { get; set; }

		public string SessionAuditKey { get; set; }

		public double? Latitude { get; set; }
		public double? Longitude { get; set; }

		#region ReferenceInternal

		/// <summary>
		/// Returns one line for a meta mismatch followed by the table's own discrepancy text; the
		/// result is empty when both parts are equal.
		/// </summary>
		public string DescribeDiscrepancies(Session other)
		{
			var message = "";

			if (!Meta.Equals(other.Meta))
				message += Meta+" != "+other.Meta+"\n";

			if (!SessionData.Equals(other.SessionData))
				message += SessionData.DescribeDiscrepancies(other.SessionData);
			
			return message;
		}

		public override string ToString()
		{
			return string.Format("[Session: Meta={0}, SessionData={1}]", Meta, SessionData);
		}

		public bool Equals(Session other)
		{
			return Meta.Equals(other.Meta) && SessionData.Equals(other.SessionData);
		}

		public override bool Equals(object obj)
		{
			var other = obj as Session;
			return other != null && Equals(other);
		}

		/// <summary>
		/// Sums the same two parts that Equals compares, so equal sessions hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return Meta.GetHashCode() + SessionData.GetHashCode();
		}

		public SessionMeta GetPrimaryKey()
		{
		    return Meta;
		}

		public JsonConverter[] GetJsonConverters()
		{
			return new JsonConverter[] { new SessionConverter() };
		}

		/// <summary>
		/// Returns an empty string unless both coordinates are set; otherwise GpsLocationService
		/// builds the map link.
		/// </summary>
		public string GetGpsLocationGoogleMapsLink()
		{
			if (Longitude == null || Latitude == null)
				return "";

			return GpsLocationService.ConvertToGoogleMapsLink(Latitude.Value, Longitude.Value);
		}

		#endregion

		/// <summary>
		/// Starts from a fresh Table so the Headers and Rows handlers have a target, and any
		/// earlier table contents are dropped. Dispatch follows the same pattern as the other
		/// manual readers.
		/// </summary>
		public bool DeserialiseWithReader(JsonTextReader reader)
		{
			SessionData = new Table();
		    var revisionChecked = false;

		    var doneWithObject = new Dictionary<string, Action>
		    {
                {"SerialiserRevision", () => {reader.Read(); revisionChecked = Convert.ToInt32(reader.Value) == 2;}},
                {"CreatedAt", () => {reader.Read(); CreatedAt = (DateTime)reader.Value; }},
                {"Meta", () => {Meta = new SessionMeta(); Meta = Meta.DeserialiseWithReader(reader) ? Meta : null;}},
                {"SessionAuditKey", () => {reader.Read(); SessionAuditKey = (string)reader.Value;}},
                {"Latitude", () => {reader.Read(); Latitude = (double?)reader.Value;}},
                {"Longitude", () => {reader.Read(); Longitude = (double?)reader.Value;}},
                {"Headers", () => {
                    var headers = new List<Header>();
                    // The first Read reaches StartArray and the second reaches the first header
                    // object, or EndArray for an empty list.
                    reader.Read();
                    reader.Read();
                    while (reader.TokenType != JsonToken.EndArray)
                    {
                        var rawFormat = "";
                        var isId = false;

                        var doneWithHeader = new Dictionary<string, Action>
                        {
                            { "RawFormat", () => {reader.Read(); rawFormat = (string)reader.Value;}},
                            {"IsId", () => {reader.Read(); isId = (bool)reader.Value;}}
                        };

                        // Moves onto the header's first property name. A header missing RawFormat
                        // or IsId keeps the default empty format or false.
                        reader.Read();
                        while (reader.TokenType == JsonToken.PropertyName)
                        {
                            if (doneWithHeader.ContainsKey((string)reader.Value))
                            {
                                doneWithHeader[(string)reader.Value]();
                            }
                            
                            reader.Read();
                        }

                        headers.Add(new Header(rawFormat, isId));

                        // Steps past the header's EndObject onto the next StartObject or the
                        // closing EndArray.
                        reader.Read();
                    }
                    
                    SessionData.Headers = headers;
                }},
                {"Rows", () => {
                    var rows = new List<Dictionary<Header, ValueType>>();

                    reader.Read();
                    // A null Rows value leaves SessionData.Rows as the new Table left it.
                    if (reader.TokenType != JsonToken.StartArray) return;
                    reader.Read();

                    while (reader.TokenType != JsonToken.EndArray)
                    {
                        var row = new Dictionary<Header, ValueType>();
                        var headerIdx = 0;

                        reader.Read();
                        while (reader.TokenType != JsonToken.EndArray)
                        {
                            // Cells map to headers by position; for example, with headers [A, B]
                            // and row ["1","2"], A gets ValueType("1", A.DataType).
                            var header = SessionData.Headers[headerIdx++];
                            var value = new ValueType(reader.Value.ToString(), header.DataType);

                            row[header] = value;

                            reader.Read();
                        }

                        rows.Add(row);
                        reader.Read();
                    }
                    
                    SessionData.Rows = rows;
                }},
		    };

		    reader.Read();
		    if (reader.TokenType != JsonToken.StartObject) return false;
		    do
		    {
                var key = reader.Value;

                if (reader.TokenType == JsonToken.PropertyName && key != null)
                {
                    (doneWithObject.ContainsKey((string)key)  ? doneWithObject[(string)key] : null)?.Invoke();
                }
            }
            while (reader.Read() && reader.TokenType != JsonToken.EndObject);
            return true;
		}

	    public async Task DeserialiseManuallyAsync(string data)
	    {
	        await Task.Run(() =>
	        {
	            var reader = new JsonTextReader(new System.IO.StringReader(data));
	            DeserialiseWithReader(reader);
	        });
	    }

        /// <summary>
        /// Meta and SessionData must be non-null here. Every row must hold a key for every header,
        /// since cells are looked up in header order.
        /// </summary>
        public void SerialiseWithWriter(JsonTextWriter writer)
        {
            writer.WriteStartObject();
            
            writer.WritePropertyName("SerialiserRevision");
            writer.WriteValue(2);
            
            writer.WritePropertyName("CreatedAt");
            writer.WriteValue(CreatedAt.ToString("o"));
            
            writer.WritePropertyName("Meta");
            Meta.SerialiseWithWriter(writer);

            writer.WritePropertyName("Headers");
            writer.WriteStartArray();
            foreach (var header in SessionData.Headers)
            {
                writer.WriteStartObject();

                writer.WritePropertyName("RawFormat");
                writer.WriteValue(header.RawFormat);

                writer.WritePropertyName("IsId");
                writer.WriteValue(header.IsId);

                writer.WriteEndObject();
            }
            writer.WriteEndArray();

            writer.WritePropertyName("Rows");
            writer.WriteStartArray();
            foreach (var row in SessionData.Rows)
            {
                writer.WriteStartArray();
                foreach (var cell in SessionData.Headers.Select(header => row[header]))
                {
                    // Cells are written as strings whatever their type; the reader reparses them
                    // with each header's DataType.
                    writer.WriteValue(cell.ToString());
                }
                writer.WriteEndArray();
            }
            writer.WriteEndArray();
            
            writer.WritePropertyName("SessionAuditKey");
            writer.WriteValue(SessionAuditKey);
            
            writer.WritePropertyName("Latitude");
            writer.WriteValue(Latitude);
            
            writer.WritePropertyName("Longitude");
            writer.WriteValue(Longitude);
            
            writer.WriteEndObject();
        }
	    /// <summary>
	    /// Returns the JSON text built by SerialiseWithWriter on a background task.
	    /// </summary>
	    public async Task<string> SerialiseManuallyAsync()
	    {
	        return await Task.Run(() =>
	        {
	            var stringWriter = new System.IO.StringWriter();
	            var writer = new JsonTextWriter(stringWriter);

	            SerialiseWithWriter(writer);

	            return stringWriter.ToString();
	        });
	    }
    }
}
