// Stand-in for the motor-controller link device: command line.
//   MotorController.exe <pty path> [--stream auto|uart|can|ble|none] [--crc both|0|1] [--rate HZ]
// Runs until it is stopped (Ctrl-C or a signal).
using System;
using System.Threading;

namespace MotorController
{
    /// <summary>
    /// Builds a Device from the pty path and option pairs, prints its log with timestamps, starts
    /// it and waits until Ctrl-C sets the quit event.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: MotorController.exe <pty path> [--stream auto|uart|can|ble|none] [--crc both|0|1] [--rate HZ]");
                return 2;
            }
            StreamKind stream = StreamKind.Auto;
            int crc = -1;
            int rate = 10;
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--stream":
                        stream = (StreamKind)Enum.Parse(typeof(StreamKind), args[i + 1], true);
                        break;
                    case "--crc":
                        crc = args[i + 1] == "both" ? -1 : int.Parse(args[i + 1]);
                        break;
                    case "--rate":
                        rate = int.Parse(args[i + 1]);
                        break;
                }
            }
            using (Device device = new Device(args[0], stream, crc, rate))
            {
                ManualResetEvent quit = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
                device.Log += text => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
                device.Start();
                quit.WaitOne();
            }
            return 0;
        }
    }
}
