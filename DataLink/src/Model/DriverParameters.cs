/*
 * Bluetooth connection parameters as string constants. The first four are hex UUID strings in
 * 8-4-4-4-12 form, and the last is a dotted name.
 */
namespace DataLink.Model
{
    public static class DriverParameters
    {
		//BLE UUIDS
		public const string KWeighScaleServiceGuid = "0000181d-0000-1000-8000-00805f9b34fb";
		public const string AndroidBluetoothDriverConnectionParameter = "00001101-0000-1000-8000-00805F9B34FB";
		public const string kXrp2iServiceGuid = "65333333-a115-11e2-9e9a-0800200ca100";
		public const string kXrs2iSrs2iServiceGuid = "6e400001-b5a3-f393-e0a9-e50e24dcca9e";
		public const string BluetoothConnectionParameter = "com.alvivio.scp";

	}
}
