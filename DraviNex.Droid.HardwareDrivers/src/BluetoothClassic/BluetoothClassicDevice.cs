/*
 * Wraps an Android Bluetooth Classic device as a hardware device: it opens an RFCOMM socket,
 * queues outgoing bytes under a lock and passes incoming bytes to a channel. ConnectAsync creates
 * the socket, retrying once with the other creation method if connecting fails. It then starts two
 * thread-pool loops that run while the state is Connected: one drains the write queue every
 * kGuardianLatency seconds and the other reads the input stream. SendBytesAsync chunks data into
 * queue entries whose tasks the writer loop completes or fails. Disconnect closes the socket and
 * fails every queued task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.OS;
using Java.Util;
using DraviNex.Abstractions.HardwareDrivers;
using System.Threading;
using System.Text;

namespace DraviNex.Droid.HardwareDrivers.BluetoothClassic
{
    public class BluetoothClassicDevice : IHardwareDevice, INotifyPropertyChanged, IEquatable<BluetoothClassicDevice>
    {

        /// <summary>
        /// The native device this object represents. UpdateBluetoothDevice can swap it, and its
        /// Address is the identity used by Equals and GetHashCode.
        /// </summary>
        BluetoothDevice bluetoothDevice;
        /// <summary>
        /// Set by ConnectAsync and set to null by Disconnect, together with the two streams, which
        /// are only valid while this socket is open.
        /// </summary>
        BluetoothSocket socket;
        System.IO.Stream inputStream;
        System.IO.Stream outputStream;
        /// <summary>
        /// Created on each successful connection. It stays null until the first one, so
        /// GetChannelAsync returns null before then.
        /// </summary>
        BluetoothClassicChannel channel;
        BluetoothClassicDriver driver;

        /// <summary>
        /// Replaces the native handle, for example with a newer one for the same device, and
        /// refreshes Name and LastSeen from it.
        /// </summary>
        public void UpdateBluetoothDevice(BluetoothDevice device)
        {
            bluetoothDevice = device;
            SendNameUpdateEvent();
        }

        private DeviceState deviceState;

        /// <summary>
        /// Written from background threads as well as the caller's thread. The setter posts its
        /// PropertyChanged notifications to the main looper, so listeners receive them on the UI
        /// thread.
        /// </summary>
        DeviceState DeviceState
        {
            get => deviceState;
            set
            {
                if (deviceState != value)
                {
                    deviceState = value;
                    if (value == DeviceState.Connected)
                    {
                        // Assigned to the field and not the property, so the LastSeen notification
                        // is sent only once, inside the posted action below.
                        lastSeen = DateTime.Now;
                    }
                    new Handler(Looper.MainLooper).Post(new Action(() =>
                    {
                        SendPropertyChangedEvent(() => IsConnected);
                        SendPropertyChangedEvent(() => IsConnecting);
                        if (value == DeviceState.Connected)
                        {
                            SendPropertyChangedEvent(() => LastSeen);
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Guards commands. It is held while ProcessWriteQueue writes to the output stream, so
        /// senders block while a write is in progress.
        /// </summary>
        object bluetoothPrimaryLock = new object();
        /// <summary>
        /// Write queue. New entries are added at the front and the writer takes them from the back,
        /// so chunks go out in the order they were queued. Each entry carries the task its sender
        /// awaits.
        /// </summary>
        readonly LinkedList<Tuple<byte[], TaskCompletionSource<bool>>> commands
            = new LinkedList<Tuple<byte[], TaskCompletionSource<bool>>>();

        internal BluetoothClassicDevice(BluetoothDevice device, BluetoothClassicDriver driver)
        {
            bluetoothDevice = device;
            this.driver = driver;

            // The native name can be null, so it falls back to an empty string. Name and
            // OriginalName start out equal.
            OriginalName = this.bluetoothDevice.Name ?? "";
            Name = OriginalName;
        }

        /// <summary>
        /// Called when the device is seen again. It stamps LastSeen with the current time and takes
        /// the possibly changed native name.
        /// </summary>
        internal void SendNameUpdateEvent()
        {
            lastSeen = DateTime.Now;
            Name = bluetoothDevice.Name ?? "";
            SendPropertyChangedEvent(() => LastSeen);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        string name;
        public string Name
        {
            get => name;
            set
            {
                if (name != value)
                {
                    name = value;
                    SendPropertyChangedEvent(() => Name);
                }
            }
        }

        string originalName;
        public string OriginalName
        {
            get => originalName;
            set
            {
                if (originalName != value)
                {
                    originalName = value;
                    SendPropertyChangedEvent(() => OriginalName);
                }
            }
        }

        public string SerialNumber
        {
            // The Bluetooth address serves as the serial number. Devices with no address all get
            // the same fallback text and so compare equal.
            get => bluetoothDevice.Address ?? "Device does not have serial number";
        }

        DateTime lastSeen;
        public DateTime LastSeen
        {
            get => lastSeen;
            set
            {
                if (lastSeen != value)
                {
                    lastSeen = value;
                    SendPropertyChangedEvent(() => LastSeen);
                }
            }
        }

        internal bool Bonded => bluetoothDevice.BondState == Bond.Bonded;
        internal bool Bonding => bluetoothDevice.BondState == Bond.Bonding;

        public bool IsConnected => DeviceState == DeviceState.Connected;

        public bool IsConnecting => DeviceState == DeviceState.Connecting;

        public IHardwareDriver Driver => driver;

        public override string ToString()
        {
            return Name + " " +
                SerialNumber + " " +
                LastSeen.ToLongTimeString();
        }

        /// <summary>
        /// Queues one chunk and returns a task that finishes when the writer loop has written it.
        /// If the device is not Connected, the task fails at once with NoDeviceConnectedException.
        /// </summary>
        private Task EnqueueBytesAsync(byte[] buffer)
        {
            DebugMessage("!!! Primary enqueue before lock");
            var r = new TaskCompletionSource<bool>();
            var b = false;
            lock(bluetoothPrimaryLock)
            {
                if (DeviceState == DeviceState.Connected)
                {
                    DebugMessage("---> Primary Enqueued " + buffer.Count() + " bytes");
                    commands.AddFirst(new Tuple<byte[], TaskCompletionSource<bool>>(buffer, r));
                } else
                {
                    b = true;
                }
            }
            DebugMessage("!!! Releasing primary enqueue lock " + b);
            // The exception is set after the lock is released, so continuations that run
            // synchronously on the task do not run while the lock is held.
            if (b)
            {
                r.SetException(new NoDeviceConnectedException("The device was disconnected"));
            }
            return r.Task;
        }

        /// <summary>
        /// Splits the data into chunks of at most kOutputBufferSize bytes and waits for each chunk
        /// to be written before queuing the next. With a size of 20, a 50-byte array goes as 20,
        /// then 20, then 10. The first failed chunk stops the rest.
        /// </summary>
        internal async Task SendBytesAsync(byte[] bytes)
        {
            // The bytes are decoded as UTF-8 only for the debug log, and they are sent unchanged.
            string writtenString = "\"" + Encoding.UTF8.GetString(bytes) + "\"";
            DebugMessage("---> Trying to send " + bytes.Count() + " bytes: " + writtenString);
            byte[] toSend = bytes.Take(BluetoothClassicDriver.kOutputBufferSize).ToArray();
            await EnqueueBytesAsync(toSend);

            if (bytes.Length <= BluetoothClassicDriver.kOutputBufferSize)
            {
                return;
            }

            await SendBytesAsync(bytes.Skip(BluetoothClassicDriver.kOutputBufferSize).ToArray());
        }

        /// <summary>
        /// Runs on the writer loop. It writes every queued chunk in order while holding the lock
        /// and records the outcome of each write. After the lock is released, it completes
        /// successful tasks with true and fails the others with DataTransmissionFailedException,
        /// which wraps the write error.
        /// </summary>
        private void ProcessWriteQueue()
        {
            var toEndInMainThread = new LinkedList<TaskCompletionSource<bool>>();
            var failedToWrite = new LinkedList<Tuple<Exception, TaskCompletionSource<bool>>>();
            // Writing stops as soon as the state leaves Connected. Entries still queued then stay
            // in commands until Disconnect fails their tasks.
            lock(bluetoothPrimaryLock)
            {
                // The state is checked again before each chunk, so a Disconnect from the reader
                // loop stops writing partway through the queue.
                while (commands.Any() && DeviceState == DeviceState.Connected)
                {
                    var pair = commands.Last();
                    commands.RemoveLast();
                    var toWrite = pair.Item1;
                    DebugMessage("---> Dequeued " + toWrite.Count() + " bytes");
                    var removed = pair.Item2;
                    try
                    {
                        outputStream.Write(toWrite, 0, toWrite.Length);
                        DebugMessage("=== Wrote bytes to the output buffer");
                        toEndInMainThread.AddLast(removed);
                    }
                    catch (Exception e)
                    {
                        DebugMessage("=== Got exception writing to BT outputStream: " + e);
                        failedToWrite.AddLast(new Tuple<Exception, TaskCompletionSource<bool>>(e, removed));
                    }
                }
            }
            while (toEndInMainThread.Any())
            {
                var ended = toEndInMainThread.Last();
                toEndInMainThread.RemoveLast();
                ended.SetResult(true);
            }
            while (failedToWrite.Any())
            {
                var failed = failedToWrite.Last();
                failedToWrite.RemoveLast();
                failed.Item2.SetException(new DataTransmissionFailedException("Error while sending data", failed.Item1));
            }
        }

        /// <summary>
        /// Does nothing if the state is already Disconnected. It closes the socket and swallows any
        /// close error, clears the socket and streams, and sets the state before draining the
        /// queue, so that new enqueues are rejected. Each waiting sender then gets
        /// NoDeviceConnectedException.
        /// </summary>
        void Disconnect()
        {
            if (DeviceState == DeviceState.Disconnected)
            {
                return;
            }

            try
            {
                socket?.Close();
            }
            catch (Exception e)
            {
                DebugMessage("Disconnect() exception while closing socket: " + e);
            }
            socket = null;
            inputStream = null;
            outputStream = null;
            DeviceState = DeviceState.Disconnected;
            List<TaskCompletionSource<bool>> pending;
            lock (bluetoothPrimaryLock)
            {
                pending = commands.Select(c => c.Item2).ToList();
                commands.Clear();
            }
            foreach (var p in pending)
            {
                p.TrySetException(new NoDeviceConnectedException("The device was disconnected"));
            }
            // Raised directly on the calling thread, in addition to the notification the state
            // setter posts to the main looper.
            SendPropertyChangedEvent(() => IsConnected);
        }
        /// <summary>
        /// Probes reachability. If the device is already connected or connecting, it returns true
        /// without touching the connection. Otherwise it tries a full connection and always
        /// disconnects afterwards, on success as well as on failure, so a successful probe leaves
        /// the device disconnected.
        /// </summary>
        public async Task<bool> IsDeviceAvailableAsync()
        {
            if (IsConnected || IsConnecting)
            {
                return true;
            }
            try
            {
                await ConnectAsync();
            }
            catch
            {
                return false;
            }
            finally
            {
                await DisconnectAsync();
            }
            return true;
        }

        /// <summary>
        /// Turns the adapter on and cancels any scan. It fails if a scan is still running or a
        /// connection already exists or is in progress. Each failure path after the state becomes
        /// Connecting sets it back to Disconnected before throwing.
        /// </summary>
        public async Task ConnectAsync()
        {
            await driver.TurnOnAdapterAsync();

            DebugMessage("Connecting to the device " + this?.ToString());

            if (driver.IsScanning)
            {
                await driver.CancelScanForDevicesAsync();
            }

            if (driver.IsScanning || IsConnected || IsConnecting)
            {
                throw new AlreadyConnectedScanningOrConnectingException("Connected: " + IsConnected + " scanning: " + driver.IsScanning + " connecting: " + IsConnecting);
            }

            DeviceState = DeviceState.Connecting;
            // Devices whose name starts with this prefix use the secure socket variant, and all
            // other devices use the insecure one.
            bool useSecureSocket = Name.StartsWith("S2");

            // The first attempt uses the direct RFCOMM method only when IsSamsungAndroid9OrGreater
            // is true. The fallback below uses the other method.
            socket = CreateSocket(bluetoothDevice, useSecureSocket, UUID.FromString(driver.ConnectionParameter), IsSamsungAndroid9OrGreater());

            if (socket == null)
            {
                DeviceState = DeviceState.Disconnected;
                throw new ConnectionFailedException("Could not create the socket. CreateInsecureRfcommSocketToServiceRecord() failed to produce one. Please make sure that you have set up the proper value in the 'ConnectionParameter' field of the driver and that this particular device supports this particular protocol.");
            }

            // It could take up to 12 seconds, so make this call in it's own thread
            await Task.Run(() =>
            {
                DebugMessage("Trying to open the socket");
                try
                {
                    socket.Connect();
                }
                catch (Exception e)
                {
                    DebugMessage("Socket opening failed: " + e);
                    // try on fail
                    socket.Close();
                    socket = null;
                    try
                    {
                        socket = CreateSocket(bluetoothDevice, useSecureSocket, UUID.FromString(driver.ConnectionParameter), !IsSamsungAndroid9OrGreater());
                        socket.Connect();
                    }
                    catch (Exception e2)
                    {
                        DebugMessage("Fallback socket opening failed: " + e2);
                        socket?.Close();
                        socket = null;
                        DeviceState = DeviceState.Disconnected;
                        throw new ConnectionFailedException("socket.connect() failed. Please make sure that you have set up the proper value in the 'ConnectionParameter' field of the driver and that this particular device supports this particular protocol.", e2);
                    }
                }

                inputStream = socket.InputStream;
                outputStream = socket.OutputStream;
                channel = new BluetoothClassicChannel(this);

                DeviceState = DeviceState.Connected;

                // Writer loop. It runs until the state leaves Connected and checks the socket on
                // each pass. BluetoothClassicDriver.kGuardianLatency is in seconds, so a value of
                // 0.05 gives a 50 ms pause between passes.
                ThreadPool.QueueUserWorkItem(s =>
                {
                    while (IsConnected)
                    {
                        if (socket == null || !socket.IsConnected)
                        {
                            Disconnect();
                        }
                        else
                        {
                            ProcessWriteQueue();
                        }
                        Thread.Sleep((int)(BluetoothClassicDriver.kGuardianLatency * 1000));
                    }
                });

                // Reader loop. It has no pause between passes and relies on the read in
                // ProcessInputStream to block until data arrives.
                ThreadPool.QueueUserWorkItem(s =>
                {
                    while (IsConnected)
                    {
                        if (socket == null || !socket.IsConnected)
                        {
                            Disconnect();
                        }
                        else
                        {
                            ProcessInputStream();
                        }
                    }
                });
            });
        }

        /// <param name="serviceUuid">For arduino it must equal: 00001101-0000-1000-8000-00805F9B34FB</param>
        private BluetoothSocket CreateSocket(BluetoothDevice btDevice, bool useSecureSocket, UUID serviceUuid, bool useRfCommPortDirectly)
        {
            BluetoothSocket b;
            // The direct path calls the single-int overload through JNI and passes 1 as its
            // argument, so serviceUuid is not used on this path.
            if (useRfCommPortDirectly)
            {
                var methodName = useSecureSocket
                    ? "createRfcommSocket"
                    : "createInsecureRfcommSocket";
                var m = Android.Runtime.JNIEnv.GetMethodID(
                        btDevice.Class.Handle,
                        methodName,
                        "(I)Landroid/bluetooth/BluetoothSocket;");
                // TransferLocalRef hands the JNI local reference that the call returns over to the
                // managed wrapper.
                b = Java.Lang.Object.GetObject<BluetoothSocket>(
                        Android.Runtime.JNIEnv.CallObjectMethod(
                            btDevice.Handle,
                            m,
                            new Android.Runtime.JValue(1)),
                        Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
            else
            {
                b = useSecureSocket
                    ? btDevice.CreateRfcommSocketToServiceRecord(serviceUuid)
                    : btDevice.CreateInsecureRfcommSocketToServiceRecord(serviceUuid);
            }

            return b;
        }

        private bool IsSamsungAndroid9OrGreater()
        {
            // Compares the manufacturer string in lower case, and checks for API level 28 (P) or
            // higher.
            return Build.Manufacturer.ToLower().Contains("samsung") && Build.VERSION.SdkInt >= BuildVersionCodes.P;
        }

        /// <summary>
        /// Reads once, up to 1024 bytes, and passes exactly the bytes read to the channel. I/O
        /// errors of either the Java or the .NET kind disconnect the device. Any other exception is
        /// logged and swallowed, so the reader loop keeps running.
        /// </summary>
        void ProcessInputStream()
        {
            try
            {
                const int bufferSize = 1024;
                var mmBuffer = new byte[bufferSize];
                int numBytes;

                try
                {
                    DebugMessage("======== Doing read (max " + bufferSize + ")...");
                    numBytes = inputStream.Read(mmBuffer, 0, bufferSize);
                }
                catch (Java.IO.IOException e)
                {
                    DebugMessage("ProcessInputStream() disconnecting due to Java.IO.IOException: " + e);
                    Disconnect();
                    return;
                }
                catch (System.IO.IOException e)
                {
                    DebugMessage("ProcessInputStream() disconnecting due to System.IO.IOException: " + e);
                    Disconnect();
                    return;
                }
                var bytesReceived = mmBuffer.Take(numBytes).ToArray();

                DebugMessage($"======== Received {numBytes} bytes: '{Encoding.UTF8.GetString(bytesReceived)}'");

                // This runs even when nothing was read. In that case the channel gets an empty
                // array and LastSeen is not touched.
                channel.ReceiveBytes(bytesReceived);
                if (numBytes > 0)
                {
                    // Limit messages to at most one per ten seconds (so as not to overwhelm and crash on load)
                    if (DateTime.Now.Subtract(lastSeen).TotalSeconds > 10)
                    {
                        lastSeen = DateTime.Now;
                        SendPropertyChangedEvent(() => LastSeen);
                    }
                }
            }
            catch (Exception e)
            {
                DebugMessage("Exception received during ProcessInputStream: " + e);
            }
        }

        #region IChannel

        /// <summary>
        /// Disconnect runs synchronously, so the returned task is already complete.
        /// </summary>
        public Task DisconnectAsync()
        {
            Disconnect();
            return Task.CompletedTask;
        }

        public Task<IHardwareChannel> GetChannelAsync(string id = null)
        {
            return Task.FromResult((IHardwareChannel)channel);
        }

        #endregion

        /// <summary>
        /// Gets the property name from the lambda, for example "IsConnected" from () =&gt;
        /// IsConnected, and raises PropertyChanged on the caller's thread. It returns early when
        /// there are no subscribers, so no expression is examined in that case.
        /// </summary>
        void SendPropertyChangedEvent<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            string propertyName = GetMemberInfo(property).Name;
            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Accepts a lambda whose body is a member access, or a conversion of one, which is
        /// unwrapped to reach the member. Any other body shape makes one of the casts throw.
        /// </summary>
        System.Reflection.MemberInfo GetMemberInfo(System.Linq.Expressions.Expression expression)
        {
            var lambdaExpression = (System.Linq.Expressions.LambdaExpression)expression;

            System.Linq.Expressions.MemberExpression memberExpression;
            if (lambdaExpression.Body is System.Linq.Expressions.UnaryExpression)
            {
                var unaryExpression = (System.Linq.Expressions.UnaryExpression)lambdaExpression.Body;
                memberExpression = (System.Linq.Expressions.MemberExpression)unaryExpression.Operand;
            }
            else
            {
                memberExpression = (System.Linq.Expressions.MemberExpression)lambdaExpression.Body;
            }
            return memberExpression.Member;

        }

        #region Helpers

        internal void DebugMessage(string message)
        {
            driver.DebugMessage(message);
        }

        /// <summary>
        /// Identity is the SerialNumber, that is the Bluetooth address, so two wrappers for the
        /// same device are equal.
        /// </summary>
        public bool Equals(BluetoothClassicDevice other)
        {
            return other != null && SerialNumber == other.SerialNumber;
        }

        public override bool Equals(object other)
        {
            return Equals(other as BluetoothClassicDevice);
        }

        /// Allow device to be used as a dictionary key
        public override int GetHashCode()
        {
            // Uses the same SerialNumber as Equals, which keeps the hash consistent with equality.
            return SerialNumber.GetHashCode();
        }

        #endregion
    }
}
