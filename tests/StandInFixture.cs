using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using ZWaveStandIn;

namespace Pridevex.ZWave.Tests
{
    /// <summary>
    /// A socat pty pair with the stand-in module on one end and a manager, initialised from the
    /// test output folder, for the other.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        private readonly string mDirectory = Path.Combine(Path.GetTempPath(), "zw" + Guid.NewGuid().ToString("N"));
        private readonly Process mSocat;
        public readonly StandInModule Module;
        public readonly ZWaveManager Manager = new ZWaveManager();
        public readonly string HostPort;

        public StandInFixture(Libraries library = Libraries.ControllerLib)
        {
            Directory.CreateDirectory(mDirectory);
            HostPort = Path.Combine(mDirectory, "host");
            string modulePort = Path.Combine(mDirectory, "module");
            mSocat = Process.Start(new ProcessStartInfo("socat",
                "pty,link=" + modulePort + ",raw,echo=0 pty,link=" + HostPort + ",raw,echo=0") { UseShellExecute = false });
            while (!File.Exists(modulePort) || !File.Exists(HostPort))
                Thread.Sleep(20);

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Module = new StandInModule(modulePort, Network.Load(Path.Combine(folder, "network.txt")), library);
            Module.Start();
            Directory.SetCurrentDirectory(folder);
            Manager.Init(LibraryModes.Controller);
        }

        /// <summary>
        /// Opens a device of the manager's application layer on the host end.
        /// </summary>
        public T Open<T>(T device) where T : IDevice
        {
            device.Open(HostPort);
            return device;
        }

        public void Dispose()
        {
            Manager.SessionLayer.Close();
            Module.Stop();
            mSocat.Kill();
            mSocat.WaitForExit();
            Directory.Delete(mDirectory, true);
        }
    }
}
