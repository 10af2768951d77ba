/*
 * Hosts the Android side of the Bluetooth Classic driver. On creation, the activity registers
 * itself as the driver's activity link and starts listening for device-found and name-changed
 * broadcasts, which a receiver passes to the shared driver. The driver calls back into the
 * activity to ask for Bluetooth to be enabled or for coarse location permission. The system's
 * answers come back through OnActivityResult and OnRequestPermissionsResult, which forward them to
 * the driver by matching request codes. The receiver is registered in OnCreate and unregistered in
 * OnDestroy.
 */
using Android.App;
using Android.OS;
using Android.Bluetooth;
using Android.Content;
using Xamarin.Forms.Platform.Android;
using System.Linq;

namespace DraviNex.Droid.HardwareDrivers.BluetoothClassic
{
	using Android.Content.PM;
	using AndroidX.Core.App;
	using AndroidX.Core.Content;

	[BroadcastReceiver(Enabled = true, Exported = false)]
    class BluetoothDiscoveryReceiver : BroadcastReceiver
    {
        /// <summary>
        /// Activity whose BluetoothDriver gets each broadcast this receiver is handed.
        /// </summary>
        BluetoothAdapterXamarinActivity activity;

        public BluetoothDiscoveryReceiver(BluetoothAdapterXamarinActivity activity)
        {
            this.activity = activity;
        }
        public BluetoothDiscoveryReceiver()
        { }

        public override void OnReceive(Context context, Intent intent)
        {
            // When the activity has no driver, the intent is dropped.
            activity.BluetoothDriver?.ReceivedBluetoothDeviceRegistrationIntent(intent);
        }
    }

    [Activity(Label = "BluetoothClassicXamarinActivity")]
    public class BluetoothAdapterXamarinActivity : FormsAppCompatActivity, IBluetoothClassicHardwareDriver2Activity
    {
        /// <summary>
        /// These request codes let the two result callbacks tell the enable-Bluetooth request apart
        /// from the location permission request.
        /// </summary>
        private const int kRequestBluetoothPermission = 12345;
        private const int kRequestLocationPermission = 54321;
        private BroadcastReceiver mReceiver;

        public IActivity2BluetoothClassicHardwareDriver BluetoothDriver
        {
            get
            {
                // Reads the static driver on every access, so it reflects whatever the driver
                // class holds at that moment.
                return BluetoothClassicDriver.CommonDriver;
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set before anything else, so the driver can call back into this activity.
            BluetoothClassicDriver.ActivityComm = this;

            mReceiver = new BluetoothDiscoveryReceiver(this);
            base.OnCreate(savedInstanceState);
            IntentFilter foundFilter = new IntentFilter(BluetoothDevice.ActionFound);
            foundFilter.AddAction(BluetoothDevice.ActionNameChanged);
            // One receiver handles both discovery actions; OnDestroy unregisters it.
            this.RegisterReceiver(mReceiver, foundFilter);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.UnregisterReceiver(mReceiver);
        }

        public void StartBluetoothPermissionActivity()
        {
            Intent requestBluetooth = new Intent(global::Android.Bluetooth.BluetoothAdapter.ActionRequestEnable);
            this.StartActivityForResult(requestBluetooth, kRequestBluetoothPermission);
        }

        public bool StartLocationPermissionRequest()
        {
            // Returns true when the permission is already held. False means a system prompt was
            // shown, and the answer arrives later in OnRequestPermissionsResult.
            if(ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
            {
                return true;
            }

            // Request a required permission
            ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.AccessCoarseLocation }, kRequestLocationPermission);
            return false;
        }

        public bool HasLocationPermission()
        {
            return ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == kRequestBluetoothPermission)
            {
                BluetoothDriver?.OnActivityResult(requestCode, resultCode, data);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if(requestCode == kRequestLocationPermission)
            {
                // Grant results become a parallel list of booleans, so [Granted, Denied] becomes
                // [true, false].
                BluetoothDriver?.OnRequestPermissionsResult(requestCode, permissions.ToList(), grantResults.Select(p => p == Permission.Granted).ToList());
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }
    }
}
