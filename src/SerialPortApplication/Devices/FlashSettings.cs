using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// The RF settings kept in a module's flash.
    /// </summary>
    public class FlashSettings : IFlashSettings
    {
        private byte mFrequency;
        private byte mNormalPower;
        private byte mLowPower;
        private byte mRxMatch;
        private byte mTxMatch;

        /// <summary>
        /// The RF frequency setting.
        /// </summary>
        public byte Frequency
        {
            get { return mFrequency; }
            set { mFrequency = value; }
        }

        /// <summary>
        /// The normal transmit power.
        /// </summary>
        public byte NormalPower
        {
            get { return mNormalPower; }
            set { mNormalPower = value; }
        }

        /// <summary>
        /// The low transmit power.
        /// </summary>
        public byte LowPower
        {
            get { return mLowPower; }
            set { mLowPower = value; }
        }

        /// <summary>
        /// The receive match setting.
        /// </summary>
        public byte RxMatch
        {
            get { return mRxMatch; }
            set { mRxMatch = value; }
        }

        /// <summary>
        /// The transmit match setting.
        /// </summary>
        public byte TxMatch
        {
            get { return mTxMatch; }
            set { mTxMatch = value; }
        }
    }
}
