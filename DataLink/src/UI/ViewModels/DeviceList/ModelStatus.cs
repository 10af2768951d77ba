/*
 * Lists device-list states with explicit numeric values, from Idle at zero to Connected at four.
 */
namespace DataLink.UI.ViewModels.DeviceList
{
    public enum ModelStatus
    {
        Idle = 0,
        Scanning = 1,
        Connecting = 2,
        Disconnecting = 3,
        Connected = 4
    }
}
