using System.Collections.Generic;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// The flash of a Z-Wave module, through the flash erase function.
    /// </summary>
    public class DeviceFlash : IDeviceFlash
    {
        private ISessionLayer mSessionLayer;
        private IDevice mDevice;
        private List<IFlashPage> mPages = new List<IFlashPage>();

        /// <summary>
        /// Creates the flash of a device on the given session layer, which may be null for a node
        /// record that never talks to the module.
        /// </summary>
        public DeviceFlash(ISessionLayer sessionLayer)
        {
            mSessionLayer = sessionLayer;
        }

        /// <summary>
        /// The device this flash belongs to.
        /// </summary>
        public IDevice Device
        {
            get { return mDevice; }
            set { mDevice = value; }
        }

        /// <summary>
        /// The flash pages.
        /// </summary>
        public List<IFlashPage> Pages
        {
            get { return mPages; }
            set { mPages = value; }
        }

        /// <summary>
        /// Erases the whole flash: the ASIC flag and a sequence number go out.
        /// </summary>
        public void Erase(bool isAsic)
        {
            mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashErase,
                new byte[] { isAsic ? (byte)1 : (byte)0, mSessionLayer.SequenceNumber });
        }
    }
}
