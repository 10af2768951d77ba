using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;

namespace DataLink
{
    /// <summary>
    /// The serial port FrmMain owns. A reader thread hands every received chunk to DataReceived.
    /// Mono's SerialPort cannot open a pseudo terminal (it fails setting the DTR/RTS lines, which a
    /// pty lacks), so where SerialPort.Open fails the path is opened as a plain terminal device.
    /// </summary>
    public class SerialHelper
    {
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        private readonly object _SendLock = new object();
        private SerialPort _Port;
        private int _Fd = -1;
        private Thread _Reader;
        private volatile bool _Running;

        /// <summary>
        /// Raised on the reader thread with the bytes of one read.
        /// </summary>
        public event Action<byte[]> DataReceived;

        public bool IsOpen
        {
            get { return (_Port != null && _Port.IsOpen) || _Fd >= 0; }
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
            try
            {
                sp.Open();
                _Port = sp;
            }
            catch (IOException)
            {
                int fd = open(port, O_RDWR | O_NOCTTY | O_NONBLOCK);
                if (fd < 0)
                {
                    throw;
                }
                _Fd = fd;
            }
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
            if (_Fd >= 0)
            {
                close(_Fd);
                _Fd = -1;
            }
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
            if ((sp == null || !sp.IsOpen) && _Fd < 0)
            {
                return false;
            }
            try
            {
                lock (_SendLock)
                {
                    if (sp != null)
                    {
                        sp.Write(buf, offset, count);
                    }
                    else
                    {
                        WriteFd(buf, offset, count);
                    }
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
                    if (sp != null)
                    {
                        n = sp.Read(buf, 0, buf.Length);
                    }
                    else
                    {
                        n = ReadFd(buf);
                    }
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

        #region 终端设备
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const int O_NONBLOCK = 0x800;
        private const int EAGAIN = 11;

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buf, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>
        /// Bytes waiting on the terminal; throws TimeoutException after 100 ms without any.
        /// </summary>
        private int ReadFd(byte[] buf)
        {
            for (int i = 0; i < 20 && _Running; i++)
            {
                int n = (int)read(_Fd, buf, (IntPtr)buf.Length);
                if (n > 0)
                {
                    return n;
                }
                if (n < 0 && Marshal.GetLastWin32Error() != EAGAIN)
                {
                    throw new IOException("read: " + Marshal.GetLastWin32Error());
                }
                Thread.Sleep(5);
            }
            throw new TimeoutException();
        }

        private void WriteFd(byte[] buf, int offset, int count)
        {
            byte[] data = new byte[count];
            Buffer.BlockCopy(buf, offset, data, 0, count);
            int done = 0;
            while (done < count)
            {
                byte[] rest = done == 0 ? data : new byte[count - done];
                if (done > 0)
                {
                    Buffer.BlockCopy(data, done, rest, 0, rest.Length);
                }
                int n = (int)write(_Fd, rest, (IntPtr)rest.Length);
                if (n > 0)
                {
                    done += n;
                }
                else if (n < 0 && Marshal.GetLastWin32Error() != EAGAIN)
                {
                    throw new IOException("write: " + Marshal.GetLastWin32Error());
                }
                else
                {
                    Thread.Sleep(1);
                }
            }
        }
        #endregion
    }
}
