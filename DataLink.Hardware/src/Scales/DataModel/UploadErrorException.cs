/*
 * An exception carrying a list of upload errors and an HTTP status code, both copied by
 * ExceptionWrapper when it wraps this exact type.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace DataLink.Hardware.Scales.DataModel
{
    public class UploadErrorException : Exception
    {
        public UploadErrorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        public List<UploadError> Errors { get; set; }

        public HttpStatusCode ErrorCode { get; set; }
    }
}
