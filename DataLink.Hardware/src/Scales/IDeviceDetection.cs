using System.Collections.Generic;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.Hardware.Scales
{
    /// <summary>
    /// Maintains the methods required to identify compatible devices.
    /// </summary>
    public interface IDeviceDetection
    {
        /// <summary>
        /// Identifies whether our currently connected physical device is compatible
        /// with our dependency service, by sending/requesting a machine identifier
        /// and downloading all the current session/event/message meta information.
        /// <para>If this returns true, the calling class can create and download
        /// using our 'ISessionRetrieval' interface. This interface MUST live on the
        /// same object as 'IDeviceDetection', since it relies on knowing about the
        /// current compatible device (without having to explicitly pass through
        /// an IScaleConnection, wasting resources. </para>
        /// </summary>
        Task<(bool success, ExtraMetaInfo extraMetaInfo)> IsCompatiblePhysicalDeviceConnected();

        /// <summary>
        /// Provides a channel instance to the detection class
        /// </summary>
        IHardwareChannel Channel { get; set; }

        /// <summary>
        /// Logs a communication with the scale.
        /// </summary>
        List<CommunicationLogEntry> DeviceLogs { get; }
    }
}
