using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Interfaces;
using Newtonsoft.Json;

namespace DataLink.Hardware.Scales.DataModel
{
    /// <summary>
    /// The enumerator for the types of errors available listed with matching user error messages.
    /// </summary>
    public enum UploadErrorType
    {
        /// <summary>
        /// "Too many errors found in this file. A maximum of 100 errors per file can be returned."
        /// </summary>
        TooManyErrors,

        /// <summary>
        /// "Exceed maximum number of files allowed to upload in one go."
        /// </summary>
        TooManyFiles,

        /// <summary>
        /// "Wrong extension."
        /// </summary>
        WrongExtention,

        /// <summary>
        /// "Header and data counts do not match."
        /// </summary>
        HeaderNumberMismatch,

        /// <summary>
        /// "The file appears to be empty."
        /// </summary>
        EmptyFile,

        /// <summary>
        /// "Non-standard file with ';' seperated columns serveryRecord not supported."
        /// </summary>
        SemicolumnNotSupported,

        /// <summary>
        /// "No Headers Found"
        /// </summary>
        NoHeaders,

        /// <summary>
        /// "Bad Headers"
        /// </summary>
        BadHeaders,

        /// <summary>
        /// "Problem parsing header '{0}': {1}"
        /// </summary>
        BadHeader,

        /// <summary>
        /// "Life data present, but missing ID column."
        /// </summary>
        LifeDataButNoId,

        /// <summary>
        /// "Life data for multiple animals but no IDs."
        /// </summary>
        LifeDatasButNoId,

        /// <summary>
        /// "Multiple sessions with same name and same Id(s)."
        /// </summary>
        IdMismatch,

        /// <summary>
        /// "ID has no value does not match Custom ID."
        /// </summary>
        CustomIdMismatch,

        /// <summary>
        /// "The life - identifier '{0}' does not match anything."
        /// </summary>
        IdMismatchMultiple,

        /// <summary>
        /// "A session already exists with ID '{0}'."
        /// </summary>
        IdAlreadyExists,

        /// <summary>
        /// "Non unique IDs found in file '{0}'"
        /// </summary>
        DuplicateId,

        /// <summary>
        /// "Session at line '{0}' has no EID."
        /// </summary>
        InvalidEid,

        /// <summary>
        /// "File '{0}' has no session date to group data under, this data will be ignored."
        /// </summary>
        NoSessionDate,

        /// <summary>
        /// "File '{0}' has already been uploaded to TruTrack."
        /// </summary>
        DuplicateFile,

        /// <summary>
        /// "Failed to parse weight record '{0}'."
        /// </summary>
        WeightRecordParseError,

        /// <summary>
        /// "Failed to parse the date/time format '{0}' in file '{1}'."
        /// </summary>
        DateTimeParseError,

        /// <summary>
        /// "Failed to parse the session date '{0}' in file '{1}'."
        /// </summary>
        SessionDateParseError,

        /// <summary>
        /// "Something went wrwong"
        /// </summary>
        IgnoreRowExceedCap,

        /// <summary>
        /// "Error limit reached stopping further processing"
        /// </summary>
        ErrorLimitReached,

        /// <summary>
        /// "Something went wrwong"
        /// </summary>
        UnknownError,

        /// <summary>
        /// "Cannot have duplicate column names."
        /// </summary>
        DuplicateColumnNames,

        /// <summary>
        /// The cloud already holds this entity (session).
        /// </summary>
        EntityAlreadyUploaded
    }

    /// <summary>
    /// Which part of the upload an error caused to be left out, from the whole file down to a
    /// single cell. Members have no explicit values, so each number follows declaration order.
    /// Inserting a member shifts every later number, which changes the meaning of any integer
    /// already stored.
    /// </summary>
    public enum UploadErrorResult
    {
        FileNotUploaded,
        CellNotUploaded,
        RowNotUploaded,
        ColumnNotUploaded
    }

    /// <summary>
    /// Groups of upload errors, with Other taking whatever fits no other group. Like the enums
    /// above, the numeric values follow declaration order, so new members belong at the end.
    /// </summary>
    public enum UploadErrorCategory
    {
        /// <summary>
        /// Tu file upload errors: limits, duplicates and formatting
        /// </summary>
        FileError,

        /// <summary>
        /// IsEID='No' but gives a Life-eID value
        /// Is EID='Yes' but gives a Life-ID value
        /// </summary>
        LifeId,

        /// <summary>
        ///  datetime string format must be as specified by the datetime_format header. Mis-matches will result in an error.
        /// </summary>
        LifeFormat,

        /// <summary>
        /// An ID column is required and the ID must be an exact match for what is expected for the device
        /// </summary>
        Id,

        /// <summary>
        /// The file has already been uploaded, and TruTrack will not upload a duplicate file
        /// </summary>
        DuplicateFile,

        /// <summary>
        /// Didn't parse the date or a number
        /// Errors where the expected weight record is in a different format than expected and cannot be parsed
        /// </summary>
        WeightParse,

        /// <summary>
        /// Date errors - data will still upload but the incorrect/missing 
        /// dates will be overwritten with the date of upload
        /// </summary>
        DateError,

        /// <summary>
        /// Catch all of the and other cases that don't fit into a neat category
        /// </summary>
        Other
    }
}
