/*
 * Sends a slave node's learn-mode and reset-to-default commands through the session layer. Each
 * command first logs the top session, then checks that the serial API command is supported before
 * sending anything.
 */
using System;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    public class Slave : Device, ISlave
    {
        internal Slave(ISessionLayer sessionLayer)
            : base(sessionLayer)
        {
        }

        public void Support9600Only()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override LearnMode SetLearnMode(bool learnMode)
        {
            LogTopSession();
            if (IsSupportedSerialApiCommand((byte)SerialApiCommands.SET_LEARN_MODE, true))
            {
                // Sent as a non-request with a two-byte payload: the learn flag as 0 or 1 via
                // Convert.ToByte, then the session layer's sequence number.
                SessionLayer.ExecuteNonRequest((byte)SerialApiCommands.SET_LEARN_MODE,
                    new[] { Convert.ToByte(learnMode), SessionLayer.SequenceNumber });
            }
            // Done is returned whether or not the command was supported and sent.
            return LearnMode.Done;
        }

        public override void SetDefault()
        {
            LogTopSession();
            if (IsSupportedSerialApiCommand((byte)SerialApiCommands.SET_DEFAULT, true))
            {
                // Unlike learn mode, this goes out as a request, and its payload is only the
                // sequence number.
                SessionLayer.ExecuteRequest((byte)SerialApiCommands.SET_DEFAULT, new byte[] { SessionLayer.SequenceNumber });
            }
        }

        /// <summary>
        /// Left empty, so received responses get no slave-specific handling.
        /// </summary>
        protected override void OnSessionLayerResponseReceivedCustomActions(ResponseReceivedEventArgs args)
        {
        }
    }
}
