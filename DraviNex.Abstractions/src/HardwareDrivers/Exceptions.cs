using System;

namespace DraviNex.Abstractions.HardwareDrivers
{
    /// <summary>
    /// Thrown when an operation is attempted on a device driver that was not intialised.
    /// </summary>
    public class NotInitialisedException : Exception
    {
        /// <summary>
        /// Leaves InnerException null; use the two-argument form when wrapping a lower-level
        /// failure.
        /// </summary>
        public NotInitialisedException(string m) : base(m)
        {
        }

        /// <summary>
        /// e is kept as InnerException, so the original cause's type and stack trace survive the
        /// rethrow.
        /// </summary>
        public NotInitialisedException(string m, Exception e) : base(m, e)
        {
        }
    }


    /// <summary>
    /// Thrown when HW cannot be detected
    /// </summary>
    public class DeviceNotFoundException : Exception
    {
        public DeviceNotFoundException(string m) : base(m)
        {
        }

        public DeviceNotFoundException(string m, Exception e) : base(m, e)
        {
        }
    }

    /// <summary>
    /// Thrown when configured correctly - but setup fails
    /// </summary>
    public class InitialisationException : Exception
    {
        public InitialisationException(string m) : base(m)
        {
        }

        public InitialisationException(string m, Exception e) : base(m, e)
        {
        }
    }

    /// <summary>
    /// Thrown when a connection, scanning or connecting(scanning and connecting are async) is in progress
    /// and a request to connect, scan, or connect is made again
    /// </summary>
    public class AlreadyConnectedScanningOrConnectingException : Exception
    {
        /// <summary>
        /// One type covers the connected, scanning and connecting states, so the caller can tell
        /// them apart only by the message text.
        /// </summary>
        public AlreadyConnectedScanningOrConnectingException(string m) : base(m)
        {
        }

        public AlreadyConnectedScanningOrConnectingException(string m, Exception e) : base(m, e)
        {
        }
    }

    /// <summary>
    /// Thrown when trying to operate on a device that hasnt been connected
    /// </summary>
    public class NoDeviceConnectedException : Exception
    {
        public NoDeviceConnectedException(string m) : base(m)
        {
        }

        public NoDeviceConnectedException(string m, Exception e) : base(m, e)
        {
        }
    }


    /// <summary>
    /// Used when component specification expects a different hardware type than what was attempted to initialised (bad wifi/serial/bluetooth setup).
    /// </summary>
    public class WrongDeviceTypeException : Exception
    {
        public WrongDeviceTypeException(string m) : base(m)
        {
        }

        public WrongDeviceTypeException(string m, Exception e) : base(m, e)
        {
        }
    }


    /// <summary>
    /// Thrown when a connection cannot be established.
    /// </summary>
    public class ConnectionFailedException : Exception
    {
        public ConnectionFailedException(string m) : base(m)
        {
        }

        /// <summary>
        /// Pass the transport error as e so its detail is not lost behind this message.
        /// </summary>
        public ConnectionFailedException(string m, Exception e) : base(m, e)
        {
        }
    }

    /// <summary>
    /// Thrown when data cannot be sent to the hardware device.
    /// </summary>
    public class DataTransmissionFailedException : Exception
    {
        public DataTransmissionFailedException(string m) : base(m)
        {
        }

        public DataTransmissionFailedException(string m, Exception e) : base(m, e)
        {
        }
    }


    /// <summary>
    /// Used when an operation is requested that needs the driver to be disconnected and the driver is connected.
    /// </summary>
    public class ScanningOnlyAllowedWhenDisconnectedException : Exception
    {
        public ScanningOnlyAllowedWhenDisconnectedException(string m) : base(m)
        {
        }

        public ScanningOnlyAllowedWhenDisconnectedException(string m, Exception e) : base(m, e)
        {
        }
    }

    /// <summary>
    /// Thrown when a user did NOT autorise the operation of an suite indendent operation like using the phone camera or filesystem
    /// </summary>
    public class UserDidNotAuthoriseRequestedResourcesException : Exception
    {
        public UserDidNotAuthoriseRequestedResourcesException(string m) : base(m)
        {
        }

        public UserDidNotAuthoriseRequestedResourcesException(string m, Exception e) : base(m, e)
        {
        }
    }


    /// <summary>
    /// Thrown when a user did NOT autorise the capture of the GPS location
    /// </summary>
    public class UserDidNotAuthoriseLocationException : Exception
    {
        /// <summary>
        /// Kept apart from the general resource-permission error so a location refusal can be
        /// caught on its own.
        /// </summary>
        public UserDidNotAuthoriseLocationException(string m) : base(m)
        {
        }

        public UserDidNotAuthoriseLocationException(string m, Exception e) : base(m, e)
        {
        }
    }

    /// <summary>
    /// Thrown when attempting to stop scanning when NOT scanning
    /// </summary>
    public class NotScanningException : Exception
    {
        public NotScanningException(string m) : base(m)
        {
        }

        public NotScanningException(string m, Exception e) : base(m, e)
        {
        }
    }

    /// <summary>
    /// Like every type in this file it derives straight from Exception with no shared driver base,
    /// so catching one driver error never catches another; a handler for all of them must list each
    /// type or catch Exception.
    /// </summary>
    public class WifiDriverOperationNotSupportedException : Exception {
        public WifiDriverOperationNotSupportedException(string message) : base(message) { }
        /// <summary>
        /// Same two forms as the other types: message only, or message plus the wrapped cause.
        /// </summary>
        public WifiDriverOperationNotSupportedException(string message, Exception exception) : base(message, exception) { }
    }
}
