// Stand-in for the ARF50-51 device, written from CynoMex's callers.
// Usage: dotnet run --project stubs/ARF50Device -- <port link> <serial number>
// Opens a pseudo-terminal, points <port link> at its slave side and serves the Term and
// LPC17xx ISP protocols on it until stopped.
using System;
using System.Threading;

namespace ARF50Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ARF50Device <port link> <serial number>");
                return 2;
            }
            using var device = new Device(args[1]);
            device.Start(args[0]);
            Console.WriteLine(device.PortName);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.WaitOne();
            return 0;
        }
    }
}
