/*
 * Opens a Z-Wave controller on the serial port given as the first argument and prints its version,
 * home id, node id, role and known nodes. It then includes one new node, sends that node a BASIC
 * SET and a BASIC GET, and waits up to five seconds for a report. The steps run one after another.
 * The report handler signals an AutoResetEvent that the main flow waits on before closing.
 */
using System;
using System.Threading;

using Pridevex.ZWave;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;

namespace ZWaveExample
{
    /// <summary>
    /// The library's example: ZWaveExample PORT. Run it from its output folder, where the layer
    /// assemblies are.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            ZWaveManager manager = new ZWaveManager();
            manager.Init(LibraryModes.Controller);

            IController controller = manager.ApplicationLayer.CreateController();
            // args[0] is the port name, so running without an argument throws
            // IndexOutOfRangeException here.
            controller.Open(args[0]);

            VersionInfo version = controller.GetVersion();
            Console.WriteLine("Version: {0}, library {1}", version.Version, version.Library);
            controller.GetCapabilities();
            controller.SerialApiInitData();
            controller.Memory.GetId();
            controller.GetControllerCapabilities();
            Console.WriteLine("Home id: {0}, node id: {1}, role: {2}", Tools.ToHexString(controller.HomeId), controller.Id, controller.NetworkRole);

            controller.CommandClassesStore.Load();
            foreach (IDevice node in controller.GetNodes())
                Console.WriteLine("Node {0}: {1}", node.Id, node.Type);

            IDevice added = controller.AddNodeToNetwork();
            Console.WriteLine("Included node {0}: {1}", added.Id, added.Type);

            AutoResetEvent reported = new AutoResetEvent(false);
            // The handler is attached before any GET is sent, so a report that comes back quickly
            // is not missed.
            controller.ApplicationCommandHandlerEvent += delegate(DeviceAppCommandHandlerEventArgs e)
            {
                Console.WriteLine("Report from node {0}:", e.SourceNodeId);
                foreach (ParameterValue value in e.ParameterValues)
                    foreach (string line in value.ToStringArray())
                        Console.WriteLine("  " + line);
                reported.Set();
            };
            // Both flags are ORed into one value that is passed with each SendData call.
            TransmitOptions options = TransmitOptions.TransmitOptionAcknowledge | TransmitOptions.TransmitOptionAutoRoute;
            // The payload is the class key, then the command key, then the value 0x63 (decimal
            // 99).
            Console.WriteLine("BASIC SET: {0}", controller.SendData(added.Id, new byte[] { 0x20, 0x01, 0x63 }, options));
            Console.WriteLine("BASIC GET: {0}", controller.SendData(added.Id, new byte[] { 0x20, 0x02 }, options));
            // Waits at most 5000 ms and ignores the result, so the controller is closed whether or
            // not a report arrived.
            reported.WaitOne(5000);

            controller.Close();
        }
    }
}
