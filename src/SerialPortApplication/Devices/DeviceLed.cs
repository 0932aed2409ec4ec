using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// An LED of the test board, switched through the board LED function.
    /// </summary>
    public class DeviceLed : IDeviceLed
    {
        private ISessionLayer mSessionLayer;
        private LedTypes mType;

        /// <summary>
        /// Creates the LED of the given type on the given session layer.
        /// </summary>
        public DeviceLed(ISessionLayer sessionLayer, LedTypes type)
        {
            mSessionLayer = sessionLayer;
            mType = type;
        }

        /// <summary>
        /// Which LED this is.
        /// </summary>
        public LedTypes Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// Switches the LED on (true) or off (false).
        /// </summary>
        public void SetState(bool state)
        {
            mSessionLayer.ExecuteNonRequest((byte)CommandTypes.CmdBoardLed,
                new byte[] { (byte)mType, state ? (byte)1 : (byte)0 });
        }
    }
}
