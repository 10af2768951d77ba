// Stand-in for the XR5000/ID5000 indicator's web service: the HTTP requests that the weighing
// app's Wi-Fi driver and channel (DraviNex.Droid.HardwareDrivers) and XrOrId5000Device send, served on 127.0.0.1 from an
// Indicator.
using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using StandIn.Http;

namespace WifiIndicator
{
    /// <summary>
    /// The server. Start it on a port (0 picks a free one), point the app's Wi-Fi driver at
    /// <see cref="BaseUrl"/>, then Stop (or Dispose) it.
    /// </summary>
    public class IndicatorServer : IDisposable
    {
        public const int DefaultPort = 5090;

        readonly LoopbackListener listener = new LoopbackListener();

        public IndicatorServer(Indicator indicator)
        {
            Indicator = indicator;
        }

        public Indicator Indicator { get; }
        public int Port => listener.Port;

        /// <summary>
        /// The base URL the app's driver takes (it ends with "/").
        /// </summary>
        public string BaseUrl => $"http://127.0.0.1:{Port}/";

        /// <summary>
        /// Raised after each request with one line saying what was asked and answered.
        /// </summary>
        public event Action<string> RequestHandled;

        public static IndicatorServer Start(Indicator indicator, int port)
        {
            var server = new IndicatorServer(indicator);
            server.Listen(port);
            return server;
        }

        public void Listen(int port) => listener.Start(port, Handle);

        public void Stop() => listener.Stop();

        public void Dispose() => Stop();

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            request.InputStream.CopyTo(System.IO.Stream.Null);
            int status;
            XDocument reply = null;
            try
            {
                (status, reply) = Route(request.HttpMethod, request.Url.AbsolutePath.TrimEnd('/'), request);
            }
            catch (FormatException)
            {
                status = 400;
            }

            RequestHandled?.Invoke($"{request.HttpMethod} {request.Url.PathAndQuery} -> {status}");
            var response = context.Response;
            response.StatusCode = status;
            var bytes = reply == null ? new byte[0] : Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
            if (reply != null)
                response.ContentType = "application/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>
        /// The status and reply document (none for a heartbeat); 404 for anything unknown.
        /// </summary>
        (int, XDocument) Route(string method, string path, HttpListenerRequest request)
        {
            Match m;
            XDocument reply = null;
            if (method == "POST" && path == "/heartbeat")
            {
                Indicator.Heartbeat(request.QueryString["clientId"]);
                return (200, null);
            }
            if (method != "GET")
                return (404, null);
            if (path == "/polaris")
                reply = Indicator.Polaris();
            else if (path == "/sessions")
                reply = Indicator.SessionList();
            else if (path == "/traits")
                reply = Indicator.Traits();
            else if ((m = Regex.Match(path, @"^/fieldorder/(\d+)$")).Success)
                reply = Indicator.FieldOrder(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
            else if ((m = Regex.Match(path, @"^/sessions/(\d+)$")).Success)
            {
                int from = Number(request.QueryString["fromRecords"], 0);
                int to = Number(request.QueryString["toRecords"], int.MaxValue - 1);
                if (to < from)
                    throw new FormatException();
                reply = Indicator.SessionRecords(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), from, to);
            }
            return (reply == null ? 404 : 200, reply);
        }

        static int Number(string text, int otherwise) =>
            text == null ? otherwise : int.Parse(text, NumberStyles.None, CultureInfo.InvariantCulture);
    }
}
