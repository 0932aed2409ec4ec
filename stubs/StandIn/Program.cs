// Stand-in for a Z-Wave controller module (no real module on these machines): the console
// program that runs it on one end of a pseudo-terminal pair.
using System;
using System.Threading;

using Pridevex.ZWave.Enums;

namespace ZWaveStandIn
{
    /// <summary>
    /// ZWaveStandIn PORT NETWORKFILE [controller|static|bridge|installer|slave]: answers on PORT
    /// until it is killed.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ZWaveStandIn PORT NETWORKFILE [controller|static|bridge|installer|slave]");
                return 2;
            }
            StandInModule module = new StandInModule(args[0], Network.Load(args[1]), ParseLibrary(args.Length > 2 ? args[2] : "controller"));
            module.Start();
            Console.WriteLine("stand-in module ready on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// The library type of an option word.
        /// </summary>
        public static Libraries ParseLibrary(string name)
        {
            switch (name)
            {
                case "static": return Libraries.ControllerStaticLib;
                case "bridge": return Libraries.ControllerBridgeLib;
                case "installer": return Libraries.InstallerLib;
                case "slave": return Libraries.SlaveLib;
                default: return Libraries.ControllerLib;
            }
        }
    }
}
