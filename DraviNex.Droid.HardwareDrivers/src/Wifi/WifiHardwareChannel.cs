/*
 * Implements a hardware channel that talks to a device over HTTP. SendBytesAsync reads the
 * outgoing bytes as text, turns a "GET path" message into an HTTP GET against the base URL, and
 * raises BytesReceived with the response body. The full constructor starts a background heartbeat
 * that POSTs to the device about every second while it reports connected. The heartbeat updates
 * the device's last-seen time and disconnects it once a request fails twice. VncClient opens a raw
 * TCP session, performs a short handshake and sends key events; ShutdownXr5000WifiAsync uses it to
 * send one Escape press to a fixed host.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Javax.Net;
using Square.OkHttp3;
using Stream = System.IO.Stream;

namespace DraviNex.Droid.HardwareDrivers.Wifi
{
	using DraviNex.Abstractions.HardwareDrivers;
	using Xamarin.Forms;

	public class WifiHardwareChannel : IHardwareChannel
    {
        private string _baseUrl;
        private SocketFactory _sf;

        private OkHttpClient _heartBeatHttpClient;
        /// <summary>
        /// Built on first access and reused after that. It uses the supplied socket factory when
        /// one was given and a default client otherwise. It is a separate instance from
        /// MainHttpClient, so heartbeat polls and regular requests never share a client.
        /// </summary>
        private OkHttpClient HeartBeatHttpClient
        {
            get
            {
                if (_heartBeatHttpClient != null)
                    return _heartBeatHttpClient;

                _heartBeatHttpClient = _sf != null
                    ? new OkHttpClient.Builder().SocketFactory(_sf).Build()
                    : new OkHttpClient();

                return _heartBeatHttpClient;
            }
        }

        private OkHttpClient _mainHttpClient;
        private OkHttpClient MainHttpClient
        {
            get
            {
                if (_mainHttpClient != null)
                    return _mainHttpClient;

                _mainHttpClient = _sf != null
                    ? new OkHttpClient.Builder().SocketFactory(_sf).Build()
                    : new OkHttpClient();

                return _mainHttpClient;
            }
        }

        /// <summary>
        /// Leaves Device, the base URL and the factory unset, and starts no heartbeat.
        /// </summary>
        public WifiHardwareChannel()
        {

        }

        public WifiHardwareChannel(IHardwareDevice device, string baseUrl, SocketFactory sf)
        {
            // Partial URLs are appended directly, so a base ending in "api/" plus "status" gives
            // "api/status"; without the slash the two parts would run together.
            if (!baseUrl.EndsWith("/"))
            {
                throw new ArgumentException("BaseUrl must end with a slash.");
            }

            Device = device;
            _baseUrl = baseUrl;
            _sf = sf;

            // Fire-and-forget: the heartbeat runs on the thread pool until the device reports
            // disconnected or a heartbeat fails. Device is assigned above so the loop can read it.
            _ = Task.Run(HeartBeatWorker);
        }

        private async Task HeartBeatWorker()
        {
            try
            {
                // Each round waits one second plus the request time, so heartbeats are at least a
                // second apart.
                while (Device.IsConnected)
                {
                    await Task.Delay(1000);

                    // If both attempts fail, control leaves the loop through the catch, so
                    // LastSeen is only updated after a successful POST. Device must be a
                    // WifiHardwareDevice, otherwise the cast throws and the device is disconnected
                    // as well.
                    await EmptyPostUrlAsyncWithRetry(HeartBeatHttpClient, "heartbeat?clientId=Data%20Link");

                    ((WifiHardwareDevice)Device).LastSeen = DateTime.Now;
                }
            }
            catch (Exception)
            {
                // DisconnectAsync runs on the UI thread, and any error it raises is discarded.
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => {
                    try
                    {
                        await Device.DisconnectAsync();
                    }
                    catch
                    {
                    }
                });
            }
        }

        public string Id => "WifiHardwareChannel";

        public IHardwareDevice Device { get; private set; }

        public async Task ShutdownXr5000WifiAsync()
        {
            // Runs on the thread pool. Any failure in connecting, the handshake or the key send is
            // swallowed and the client is closed, so the caller never sees an error.
            await Task.Run(async () =>
            {
                VncClient vnc = null;
                try
                {
                    vnc = new VncClient();
                    await vnc.ConnectAsync("192.168.8.1");
                    vnc.NegotiateConnection();
                    vnc.SendEscapeKeyPress();

                }
                catch
                {
                }
                finally
                {
                    try { vnc.Close(); } catch { }
                }
            });
        }

        /// <summary>
        /// Makes up to two attempts three seconds apart; an exception from the second attempt
        /// reaches the caller.
        /// </summary>
        private async Task<byte[]> GetUrlAsyncWithRetry(OkHttpClient client, string partialUrl)
        {
            try
            {
                return await GetUrlAsync(client, partialUrl);
            }
            catch
            {
                // retry once after three seconds
                await Task.Delay(3000);
                return await GetUrlAsync(client, partialUrl);
            }
        }

        private async Task<byte[]> GetUrlAsync(OkHttpClient client, string partialUrl)
        {
            try
            {
                var request = new Request.Builder()
                    .Url(_baseUrl + partialUrl)
                    .Build();

                // The body is returned whatever the HTTP status; only failures to complete the
                // call throw.
                var response = await client.NewCall(request).ExecuteAsync();
                return await response.Body().BytesAsync();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private async Task<byte[]> EmptyPostUrlAsyncWithRetry(OkHttpClient client, string partialUrl)
        {
            try
            {                               
                return await EmptyPostUrlAsync(client, partialUrl);
            }
            catch
            {
                // retry once after three seconds
                await Task.Delay(3000);
                return await EmptyPostUrlAsync(client, partialUrl);
            }
        }
        private async Task<byte[]> EmptyPostUrlAsync(OkHttpClient client, string partialUrl)
        {
            try
            {
                // A zero-length body with no media type, plus an explicit zero Content-Length,
                // makes the POST carry no content.
                RequestBody empty = RequestBody.Create((MediaType)null, new byte[0]);

                var request = new Request.Builder()
                            .Url(_baseUrl + partialUrl)
                            .Method("POST", empty)
                            .Header("Content-Length", "0")
                            .Build();

                var response = await client.NewCall(request).ExecuteAsync();
                return await response.Body().BytesAsync();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public event EventHandler<ReceivedEventArgs> BytesReceived;

        /// <summary>
        /// Raises BytesReceived exactly once per call, unless a GET fails on both attempts; in that
        /// case the exception reaches the caller instead.
        /// </summary>
        public async Task SendBytesAsync(byte[] buffer)
        {
            var msg = Encoding.UTF8.GetString(buffer, 0, buffer.Length);

            var response = new byte[0];

            if (msg.StartsWith("GET "))
            {
                // Everything after the first space is the partial URL, so "GET status?x=1"
                // requests the base URL plus "status?x=1".
                string partial = msg.Substring(msg.IndexOf(" ") + 1);
                response = await GetUrlAsyncWithRetry(MainHttpClient, partial);
            }
            else if (!msg.StartsWith("POST ") && msg.StartsWith("{"))
            {
                // Text starting with "{" that is not a POST gets a fixed "(FD)" reply. Any other
                // message, including POSTs, gets an empty response.
                response = Encoding.UTF8.GetBytes("(FD)");
            }

            BytesReceived?.Invoke(this, new ReceivedEventArgs(response));
        }
    }

    public class VncClient
    {
        private TcpClient tcpClient;
        private NetworkStream stream;
        private System.IO.BinaryReader reader;
        private System.IO.BinaryWriter writer;

        public VncClient()
        {
        }

        public async Task ConnectAsync(string host)
        {
            // NoDelay sends small messages such as key events at once instead of batching them.
            tcpClient = new TcpClient { NoDelay = true };

            int port = 5900;

            // Three-second timeouts on both the socket and the stream make a silent peer raise an
            // exception instead of blocking a read or write forever.
            tcpClient.ReceiveTimeout = 3000;
            tcpClient.SendTimeout = 3000;

            await tcpClient.ConnectAsync(host, port);
            stream = tcpClient.GetStream();

            stream.ReadTimeout = 3000;
            stream.WriteTimeout = 3000;

            reader = new System.IO.BinaryReader(stream);
            writer = new System.IO.BinaryWriter(stream);
        }

        public void Close()
        {
            // Closes the writer and reader before the stream and socket they wrap.
            writer.Close();
            reader.Close();
            stream.Close();
            tcpClient.Close();
        }

        /// <summary>
        /// Each step reads a fixed number of bytes from the server before replying, so these steps
        /// must run in this order on a freshly connected client.
        /// </summary>
        public void NegotiateConnection()
        {
            // Server protocol version
            var serverVersion = reader.ReadBytes(12);
            var serverVersionString = string.Join(",", serverVersion.Select(b => b.ToString()));

            // Client protocol version
            writer.Write(serverVersion); // mirror the version
            writer.Flush();

            // Server Security Types list
            var securityTypes = reader.ReadBytes(4);
            var securityTypesString = string.Join(",", securityTypes.Select(b => b.ToString()));

            // Client Security type; using None (1)
            writer.Write((byte)1);
            writer.Flush();

            // Server security result
            var serveSecurityResult = reader.ReadBytes(24);
            // Byte 23 of this block gives how many name bytes follow, so a value of 8 makes the
            // next read take 8 bytes.
            var serveSecurityResultString = string.Join(",", serveSecurityResult.Select(b => b.ToString()));

            // Get the name string
            var name = reader.ReadBytes(serveSecurityResult[23]);
            var nameString = string.Join(",", name.Select(b => b.ToString()));
        }

        public void SendEscapeKeyPress()
        {
            // Sends a press followed by a release of the same keysym.
            WriteKeyEvent(0xff1b, true);
            WriteKeyEvent(0xff1b, false);
        }

        private void WriteKeyEvent(uint keysym, bool pressed)
        {
            // An eight-byte key event: type, down flag, two padding bytes, then a four-byte
            // keysym.
            var buffer = new byte[8];
            buffer[0] = 4; // message type
            buffer[1] = pressed ? (byte)1 : (byte)0; // key up/down flag
            buffer[2] = 0; // padding
            buffer[3] = 0; // padding

            // BitConverter gives the host's byte order. Reversing it yields big-endian on a
            // little-endian device, so 0xff1b fills bytes 4 to 7 as 00 00 FF 1B.
            BitConverter.GetBytes(keysym)
                .Reverse().ToArray()
                .CopyTo(buffer, 4);

            writer.Write(buffer);
            writer.Flush();
        }


    }
}
