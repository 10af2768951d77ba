/*
 * Tags a kind of device exchange; Unknown is first and therefore the default value.
 */
namespace DataLink.Hardware.Scales.DataModel
{
    public enum DeviceCommunicationType
    {
        Unknown,
        SessionDownload,
        MetasDownload,
        ScaleIdentification,
        DriverScanning,
        LiveWeighing,
        ConnectToDevice,
        Weight
    }
}
