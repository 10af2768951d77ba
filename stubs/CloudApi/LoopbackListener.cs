// Part of the HTTP stand-ins (the livestock cloud API here, and the Wi-Fi indicator, which links this
// file): an HttpListener on 127.0.0.1 that hands each request to its server.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace StandIn.Http
{
    /// <summary>
    /// Listens on 127.0.0.1 on a port (0 picks a free one) and hands each request to the handler on
    /// the thread pool until stopped.
    /// </summary>
    internal sealed class LoopbackListener
    {
        readonly HttpListener listener = new HttpListener();
        Task loop;

        public int Port { get; private set; }

        public void Start(int port, Action<HttpListenerContext> handle)
        {
            for (int attempt = 0; ; attempt++)
            {
                Port = port != 0 ? port : FreePort();
                listener.Prefixes.Clear();
                listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
                try
                {
                    listener.Start();
                    break;
                }
                catch (HttpListenerException) when (port == 0 && attempt < 5)
                {
                }
            }
            loop = Task.Run(() => AcceptLoop(handle));
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Stop()
        {
            if (!listener.IsListening) return;
            listener.Stop();
            listener.Close();
            try { loop?.Wait(2000); } catch (AggregateException) { }
        }

        async Task AcceptLoop(Action<HttpListenerContext> handle)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    return;
                }
                _ = Task.Run(() => handle(context));
            }
        }
    }
}
