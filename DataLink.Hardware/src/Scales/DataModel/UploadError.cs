/*
 * Holds one upload error's fields and converts them to and from a flat JSON object with
 * hand-written Newtonsoft code. It also maps error types onto coarser categories.
 * SerialiseWithWriter writes every field, with enums as ints and revision 2 first.
 * DeserialiseWithReader reads back flat key/value pairs and is called in a loop by
 * ExceptionWrapper to fill an array, returning false when the next token is not an object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DataLink.Hardware.Scales.DataModel
{
    public class UploadError : IManualSerialisation<UploadError>
    {
        #region Manual serialisation

        /// <summary>
        /// Returns false after one Read when the next token is not StartObject, such as the
        /// EndArray closing an error list; on true the reader stays on this object's EndObject.
        /// </summary>
        public bool DeserialiseWithReader(JsonTextReader reader)
        {
            var revisionChecked = false;

            // Handlers receive the already-read value; integers arrive as a boxed long, so the
            // enum fields unbox through long, and the string fields accept JSON null as null.
            var conversions = new Dictionary<string, Action<object>>
            {
                {
                    "SerialiserRevision", v => { revisionChecked = Convert.ToInt32(v) == 2; }
                },
                {"ErrorResultCode", v => ErrorResultCode = (UploadErrorResult)(long)v},
                {"ErrorType", v => ErrorType = (UploadErrorType)(long)v},
                {"ErrorTypeText", v => ErrorTypeText = (string)v},
                {"Description", v => Description = (string)v},
                {"ErrorResult", v => ErrorResult = (string)v},
                {"Params", v => Params = (string)v},
                {"FileName", v => FileName = (string)v},
                {"Column", v => Column = (string)v},
                {"Row", v => Row = (string)v},
            };

            reader.Read(); // read first token
            if (reader.TokenType != JsonToken.StartObject) return false;

            // start looking for keys in the object
            reader.Read();
            // The loop expects scalar values: it reads a name, then one value token, then the next
            // name or the EndObject where it stops.
            while (reader.TokenType == JsonToken.PropertyName)
            {
                var key = reader.Value;
                // consume value token, parse as appropriate
                var consume = conversions[(string)key];

                // Example: for an object with ErrorType 3 and Row "5", the reads go StartObject,
                // name, 3, name, "5", EndObject, giving ErrorType cast from 3 and Row "5".
                reader.Read();
                consume(reader.Value);
                reader.Read();
            }

            return true;
        }

        public async Task DeserialiseManuallyAsync(string data)
        {
            await Task.Run(() =>
            {
                var reader = new JsonTextReader(new StringReader(data));
                // The result is discarded, so input that is not an object leaves the fields as
                // they were.
                DeserialiseWithReader(reader);
            });
        }

        public void SerialiseWithWriter(JsonTextWriter writer)
        {
            // Field order follows the handler table, though reading matches keys by name.
            writer.WriteStartObject();

            writer.WritePropertyName("SerialiserRevision");
            writer.WriteValue(2);      // numeric literal int

            writer.WritePropertyName("ErrorResultCode");
            // Enums are written as int and read back through long.
            writer.WriteValue((int)ErrorResultCode);

            writer.WritePropertyName("ErrorType");
            writer.WriteValue((int)ErrorType);

            writer.WritePropertyName("ErrorTypeText");
            writer.WriteValue(ErrorTypeText);      // string

            writer.WritePropertyName("Description");
            writer.WriteValue(Description);      // string

            writer.WritePropertyName("ErrorResult");
            writer.WriteValue(ErrorResult);

            writer.WritePropertyName("Params");
            writer.WriteValue(Params);

            writer.WritePropertyName("FileName");
            writer.WriteValue(FileName);

            writer.WritePropertyName("Column");
            writer.WriteValue(Column);

            writer.WritePropertyName("Row");
            writer.WriteValue(Row);

            writer.WriteEndObject();
        }

        public async Task<string> SerialiseManuallyAsync()
        {
            return await Task.Run(() =>
            {
                var stringWriter = new StringWriter();
                var writer = new JsonTextWriter(stringWriter);
                SerialiseWithWriter(writer);
                return stringWriter.ToString();
            });
        }

        #endregion Manual serialisation

        #region Properties

        public UploadErrorResult ErrorResultCode { get; set; }

        public UploadErrorType ErrorType { get; set; }

        public string ErrorTypeText { get; set; }

        public string Description { get; set; }

        public string ErrorResult { get; set; }

        public string Params { get; set; }

        public string FileName { get; set; }

        public string Column { get; set; }

        public string Row { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        ///     Creates a category grouping to group errors into similar types. This is build in order to create a better UX by
        ///     allowing errors to create readable output to user interface that aren't so varied in the presentation.
        /// </summary>
        /// <returns>The category related to the upload error type.</returns>
        public UploadErrorCategory GetCategory()
        {
            // Several error types collapse into one category: for example DuplicateId and
            // InvalidEid both give Id, and any type not listed falls to Other.
            switch (ErrorType)
            {
                case UploadErrorType.WrongExtention:
                case UploadErrorType.EmptyFile:
                case UploadErrorType.SemicolumnNotSupported:
                case UploadErrorType.NoHeaders:
                case UploadErrorType.BadHeaders:
                case UploadErrorType.BadHeader:
                case UploadErrorType.DuplicateColumnNames:
                    return UploadErrorCategory.FileError;
                case UploadErrorType.IdMismatch:
                case UploadErrorType.CustomIdMismatch:
                case UploadErrorType.IdMismatchMultiple:
                case UploadErrorType.IdAlreadyExists:
                case UploadErrorType.DuplicateId:
                case UploadErrorType.InvalidEid:
                    return UploadErrorCategory.Id;
                case UploadErrorType.LifeDataButNoId:
                case UploadErrorType.LifeDatasButNoId:
                    return UploadErrorCategory.LifeId;
                case UploadErrorType.NoSessionDate:
                case UploadErrorType.DateTimeParseError:
                case UploadErrorType.SessionDateParseError:
                    return UploadErrorCategory.DateError;
                case UploadErrorType.WeightRecordParseError:
                    return UploadErrorCategory.WeightParse;
                case UploadErrorType.DuplicateFile:
                    return UploadErrorCategory.DuplicateFile;
                default:
                    return UploadErrorCategory.Other;
            }
        }

        #endregion Methods
    }
}
