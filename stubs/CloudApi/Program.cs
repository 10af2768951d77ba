// Stand-in for the livestock cloud API, run as a program: listens on 127.0.0.1 and prints each
// request and the resulting state until Enter or Ctrl+C.
using System;
using System.Threading;

namespace CloudApi
{
    public static class Program
    {
        /// <summary>
        /// Options: --port N (or CLOUDAPI_PORT; default 5080), --user email:password (an account
        /// that exists from the start; may repeat).
        /// </summary>
        public static int Main(string[] args)
        {
            int port = int.TryParse(Environment.GetEnvironmentVariable("CLOUDAPI_PORT"), out var p) ? p : LivestockCloudServer.DefaultPort;
            var server = new LivestockCloudServer();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i]);
                }
                else if (args[i] == "--user" && i + 1 < args.Length)
                {
                    var parts = args[++i].Split(':', 2);
                    if (parts.Length != 2)
                    {
                        Console.Error.WriteLine("--user needs email:password");
                        return 2;
                    }
                    server.State.AddUser(parts[0], parts[1]);
                }
                else
                {
                    Console.Error.WriteLine("usage: CloudApi [--port N] [--user email:password]...");
                    return 2;
                }
            }

            server.RequestHandled += line => Console.WriteLine(line + Environment.NewLine + server.State.Describe() + server.DescribeActivity());
            server.Listen(port);
            Console.WriteLine($"Livestock cloud API stand-in listening on {server.BaseUrl}");
            Console.Write(server.State.Describe());

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            if (Console.IsInputRedirected)
            {
                stop.Wait();
            }
            else
            {
                new Thread(() => { Console.ReadLine(); stop.Set(); }) { IsBackground = true }.Start();
                stop.Wait();
            }
            server.Stop();
            return 0;
        }
    }
}
