namespace DataLink.Services.Interfaces
{
    /// <summary>
    /// The permissions a Bluetooth scan and connection need on the platform.
    /// </summary>
    public interface IBluetoothPermission : ICustomPermission
    {
    }
}
