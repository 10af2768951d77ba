/*
 * Declares a plain exception type that adds no message or data beyond Exception.
 */
using System;

namespace DataLink.Hardware.Scales.Interfaces
{
    public class ObjectNotFoundInStorageException : Exception
    {
        public ObjectNotFoundInStorageException() : base() { }
    }
}
