// Stand-in for the XR5000/ID5000 indicator, run as a program: loads the sessions it is given,
// listens on 127.0.0.1 and prints each request and the resulting state until Enter or Ctrl+C.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace WifiIndicator
{
    /// <summary>
    /// Main reads options in pairs into an Indicator, where a missing value, unknown option,
    /// non-numeric port or malformed CSV line prints the usage and returns 2. It then serves the
    /// Indicator until Ctrl+C, or until Enter when input is not redirected. LoadSessions adds each
    /// nonblank CSV line to the session of that name, creating the session the first time the name
    /// appears.
    /// </summary>
    public static class Program
    {
        const string Usage = "usage: WifiIndicator [--port N] [--model XR5000|ID5000|JR5000] [--serial S] [--version V] [--sessions file.csv]...";

        /// <summary>
        /// Options: --port N (default 5090), --model, --serial, --version (what "polaris" tells),
        /// --sessions FILE (may repeat): CSV lines "session,EID,VID,weight,date" (EID or VID may be
        /// empty; date as yyyy-MM-dd HH:mm[:ss]); records keep their order, sessions the order of
        /// their first record.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = IndicatorServer.DefaultPort;
            var indicator = new Indicator();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string value = i + 1 < args.Length ? args[i + 1] : null;
                    if (value == null) throw new FormatException(args[i] + " needs a value");
                    switch (args[i++])
                    {
                        case "--port": port = int.Parse(value, CultureInfo.InvariantCulture); break;
                        case "--model": indicator.Model = value; break;
                        case "--serial": indicator.SerialNumber = value; break;
                        case "--version": indicator.Version = value; break;
                        case "--sessions": LoadSessions(indicator, value); break;
                        default: throw new FormatException("unknown option " + args[i - 1]);
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is IOException)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            var server = new IndicatorServer(indicator);
            server.RequestHandled += line => Console.WriteLine(line);
            server.Listen(port);
            Console.WriteLine($"{indicator.Model} {indicator.SerialNumber} indicator stand-in listening on {server.BaseUrl}");
            Console.Write(indicator.Describe());

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            if (!Console.IsInputRedirected)
                new Thread(() => { Console.ReadLine(); stop.Set(); }) { IsBackground = true }.Start();
            stop.Wait();
            server.Stop();
            Console.Write(indicator.Describe());
            return 0;
        }

        static void LoadSessions(Indicator indicator, string path)
        {
            foreach (var (line, number) in File.ReadAllLines(path).Select((l, n) => (l.Trim(), n + 1)).Where(l => l.Item1.Length > 0))
            {
                var cells = line.Split(',').Select(c => c.Trim()).ToArray();
                if (cells.Length != 5
                    || !decimal.TryParse(cells[3], NumberStyles.Number, CultureInfo.InvariantCulture, out var weight)
                    || !DateTime.TryParse(cells[4], CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                    throw new FormatException($"{path}:{number}: expected session,EID,VID,weight,date");
                var session = indicator.Sessions.FirstOrDefault(s => s.Name == cells[0]);
                if (session == null)
                    indicator.AddSession(session = new IndicatorSession { Name = cells[0] });
                session.Records.Add(new WeighRecord { Eid = cells[1], Vid = cells[2], Weight = weight, Date = date });
            }
        }
    }
}
