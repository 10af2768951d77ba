// Stand-in for Android.Bluetooth classic (Mono.Android). There is no radio here: the devices in range
// are supplied by a host or test (AddDeviceInRange), each with the function that accepts an RFCOMM
// connection to a service UUID (null: by channel number) and returns the link's Stream, or refuses
// it with null. Discovery broadcasts ACTION_FOUND for each of them to the
// app's registered receivers, as Android does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Java.Util;

namespace Android.Bluetooth
{
    public enum Bond
    {
        None = 10,
        Bonding = 11,
        Bonded = 12,
    }

    [Register("android/bluetooth/BluetoothAdapter", DoNotGenerateAcw = true)]
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";

        readonly List<BluetoothDevice> inRange = new List<BluetoothDevice>();

        static BluetoothAdapter()
        {
            // The system's "turn on Bluetooth?" prompt: the user allows unless a host answers otherwise.
            lock (Android.App.Instrumentation.ActivityResults)
                if (!Android.App.Instrumentation.ActivityResults.ContainsKey(ActionRequestEnable))
                    Android.App.Instrumentation.ActivityResults[ActionRequestEnable] = intent =>
                    {
                        DefaultAdapter.Enable();
                        return (Android.App.Result.Ok, null);
                    };
        }

        BluetoothAdapter()
        {
        }

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        public bool IsEnabled { get; private set; }

        public bool IsDiscovering { get; private set; }

        public ICollection<BluetoothDevice> BondedDevices
        {
            get
            {
                lock (inRange)
                    return IsEnabled ? inRange.Where(d => d.BondState == Bond.Bonded).ToList() : new List<BluetoothDevice>();
            }
        }

        /// <summary>
        /// The adapter turns on at once and nothing is broadcast; on Android it turns on
        /// asynchronously and reports through ACTION_STATE_CHANGED, so IsEnabled is still false
        /// right after the call.
        /// </summary>
        public bool Enable() => IsEnabled = true;

        /// <summary>
        /// This also takes effect at once, where Android turns the adapter off asynchronously.
        /// </summary>
        public bool Disable()
        {
            IsEnabled = false;
            return true;
        }

        /// <summary>Puts a device in range of this adapter (stand-in only).</summary>
        public BluetoothDevice AddDeviceInRange(string address, string name, Bond bondState, Func<UUID, Stream> acceptConnection)
        {
            var device = new BluetoothDevice(address, name, bondState, acceptConnection);
            lock (inRange)
            {
                inRange.RemoveAll(d => d.Address == address);
                inRange.Add(device);
            }
            return device;
        }

        public void RemoveDeviceInRange(string address)
        {
            lock (inRange)
                inRange.RemoveAll(d => d.Address == address);
        }

        /// <summary>
        /// Any string is accepted, where Android throws IllegalArgumentException for an address
        /// that is not a valid MAC address.
        /// </summary>
        public BluetoothDevice GetRemoteDevice(string address)
        {
            lock (inRange)
                return inRange.FirstOrDefault(d => d.Address == address) ?? new BluetoothDevice(address, null, Bond.None, null);
        }

        /// <summary>
        /// Every ACTION_FOUND broadcast is sent before this returns, with no
        /// ACTION_DISCOVERY_STARTED or ACTION_DISCOVERY_FINISHED, and IsDiscovering stays true
        /// until CancelDiscovery; on Android, discovery runs asynchronously for about 12 seconds
        /// and then ends by itself.
        /// </summary>
        public bool StartDiscovery()
        {
            if (!IsEnabled)
                return false;
            IsDiscovering = true;
            List<BluetoothDevice> found;
            lock (inRange)
                found = inRange.ToList();
            foreach (var device in found)
            {
                var intent = new Intent(BluetoothDevice.ActionFound);
                intent.PutExtra(BluetoothDevice.ExtraDevice, device);
                intent.PutExtra(BluetoothDevice.ExtraName, device.Name);
                Android.App.Application.Context.SendBroadcast(intent);
            }
            return true;
        }

        public bool CancelDiscovery()
        {
            IsDiscovering = false;
            return IsEnabled;
        }
    }

    [Register("android/bluetooth/BluetoothDevice", DoNotGenerateAcw = true)]
    public sealed class BluetoothDevice : Java.Lang.Object
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ActionNameChanged = "android.bluetooth.device.action.NAME_CHANGED";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";
        public const string ExtraName = "android.bluetooth.device.extra.NAME";

        readonly Func<UUID, Stream> acceptConnection;

        internal BluetoothDevice(string address, string name, Bond bondState, Func<UUID, Stream> acceptConnection)
        {
            Address = address;
            Name = name;
            BondState = bondState;
            this.acceptConnection = acceptConnection;
        }

        public string Address { get; }

        public string Name { get; private set; }

        public Bond BondState { get; private set; }

        /// <summary>The remote device took a new name: ACTION_NAME_CHANGED goes to the app (stand-in only).</summary>
        public void ChangeName(string name)
        {
            Name = name;
            var intent = new Intent(ActionNameChanged);
            intent.PutExtra(ExtraDevice, this);
            intent.PutExtra(ExtraName, name);
            Android.App.Application.Context.SendBroadcast(intent);
        }

        public BluetoothSocket CreateRfcommSocketToServiceRecord(UUID uuid) => new BluetoothSocket(this, uuid, acceptConnection);

        public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord(UUID uuid) => new BluetoothSocket(this, uuid, acceptConnection);

        /// <summary>Android's hidden channel-number sockets (reached through JNI); the device is asked with a null UUID.</summary>
        [Register("createRfcommSocket", "(I)Landroid/bluetooth/BluetoothSocket;", "")]
        internal BluetoothSocket CreateRfcommSocket(int channel) => new BluetoothSocket(this, null, acceptConnection);

        [Register("createInsecureRfcommSocket", "(I)Landroid/bluetooth/BluetoothSocket;", "")]
        internal BluetoothSocket CreateInsecureRfcommSocket(int channel) => new BluetoothSocket(this, null, acceptConnection);
    }

    [Register("android/bluetooth/BluetoothSocket", DoNotGenerateAcw = true)]
    public sealed class BluetoothSocket : Java.Lang.Object
    {
        readonly UUID uuid;
        readonly Func<UUID, Stream> acceptConnection;
        Stream link;

        internal BluetoothSocket(BluetoothDevice device, UUID uuid, Func<UUID, Stream> acceptConnection)
        {
            RemoteDevice = device;
            this.uuid = uuid;
            this.acceptConnection = acceptConnection;
        }

        public BluetoothDevice RemoteDevice { get; }

        public bool IsConnected => link != null;

        public Stream InputStream { get; private set; }

        public Stream OutputStream { get; private set; }

        /// <summary>Throws Java.IO.IOException when the device is out of range or refuses the service.</summary>
        public void Connect()
        {
            if (!BluetoothAdapter.DefaultAdapter.IsEnabled)
                throw new Java.IO.IOException("Bluetooth is off");
            Stream s;
            try
            {
                s = acceptConnection?.Invoke(uuid);
            }
            catch (Exception e)
            {
                throw new Java.IO.IOException("read failed, socket might closed or timeout", e);
            }
            link = s ?? throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            InputStream = new LinkStream(this, link);
            OutputStream = InputStream;
        }

        public void Close()
        {
            var s = link;
            link = null;
            s?.Dispose();
        }

        /// <summary>The socket's stream: a failed or ended link surfaces as Java.IO.IOException, as on Android.</summary>
        sealed class LinkStream : Stream
        {
            readonly BluetoothSocket socket;
            readonly Stream inner;

            public LinkStream(BluetoothSocket socket, Stream inner)
            {
                this.socket = socket;
                this.inner = inner;
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

            public override int Read(byte[] buffer, int offset, int count)
            {
                int n;
                try
                {
                    n = inner.Read(buffer, offset, count);
                }
                catch (Exception e) when (!(e is Java.IO.IOException))
                {
                    throw new Java.IO.IOException("bt socket closed, read return: -1", e);
                }
                if (n == 0 && count > 0)
                {
                    socket.Close();
                    throw new Java.IO.IOException("bt socket closed, read return: -1");
                }
                return n;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                try
                {
                    inner.Write(buffer, offset, count);
                    inner.Flush();
                }
                catch (Exception e) when (!(e is Java.IO.IOException))
                {
                    throw new Java.IO.IOException("Broken pipe", e);
                }
            }

            public override void Flush()
            {
            }

            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}
