using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using log4net;

namespace DataLink
{
    /// <summary>
    /// The serial port FrmMain owns. A reader thread hands every received chunk to DataReceived.
    /// </summary>
    public class SerialHelper
    {
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        private readonly object _SendLock = new object();
        private SerialPort _Port;
        private Thread _Reader;
        private volatile bool _Running;

        /// <summary>
        /// Raised on the reader thread with the bytes of one read.
        /// </summary>
        public event Action<byte[]> DataReceived;

        public bool IsOpen
        {
            get { return _Port != null && _Port.IsOpen; }
        }

        /// <summary>
        /// Opens port at baud, 8N1; throws what SerialPort.Open throws.
        /// </summary>
        public void Open(string port, int baud)
        {
            Close();
            SerialPort sp = new SerialPort(port, baud, Parity.None, 8, StopBits.One)
            {
                ReadTimeout = 100,
                WriteTimeout = 1000
            };
            sp.Open();
            _Port = sp;
            _Running = true;
            _Reader = new Thread(ReadLoop) { IsBackground = true, Name = "SerialHelper" };
            _Reader.Start();
        }

        public void Close()
        {
            _Running = false;
            SerialPort sp = _Port;
            _Port = null;
            if (_Reader != null && _Reader != Thread.CurrentThread)
            {
                _Reader.Join(1000);
            }
            _Reader = null;
            if (sp != null)
            {
                try
                {
                    sp.Close();
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes count bytes of buf from offset; false when the port is closed or the write
        /// fails. flag: also log the bytes.
        /// </summary>
        public bool SendData(byte[] buf, int offset, int count, bool flag)
        {
            SerialPort sp = _Port;
            if (sp == null || !sp.IsOpen)
            {
                return false;
            }
            try
            {
                lock (_SendLock)
                {
                    sp.Write(buf, offset, count);
                }
                if (flag)
                {
                    Log.Debug("SendData: " + BitConverter.ToString(buf, offset, count));
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                return false;
            }
        }

        private void ReadLoop()
        {
            byte[] buf = new byte[4096];
            while (_Running)
            {
                SerialPort sp = _Port;
                int n;
                try
                {
                    if (sp == null)
                    {
                        break;
                    }
                    n = sp.Read(buf, 0, buf.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex)
                {
                    // The device went away; the port-list poll reports the removal.
                    if (_Running)
                    {
                        Log.Error(ex.Message);
                        Thread.Sleep(100);
                    }
                    continue;
                }
                if (n > 0 && _Running)
                {
                    byte[] data = new byte[n];
                    Buffer.BlockCopy(buf, 0, data, 0, n);
                    DataReceived?.Invoke(data);
                }
            }
        }
    }
}
