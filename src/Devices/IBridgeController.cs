/*
 * Extends both IController and IDevice, so a bridge can serve anywhere either is expected, and
 * adds calls that name a slave node explicitly.
 */
namespace Pridevex.ZWave.Devices
{
    using Pridevex.ZWave.Enums;

    public interface IBridgeController: IController, IDevice
    {
        /// <summary>
        /// Unlike IDevice.SendData, which takes only a destination, this names both the source and
        /// destination node IDs.
        /// </summary>
        TransmitStatuses SendSlaveData(byte sourceId, byte destinationId, byte[] data, TransmitOptions txOptions);

        void SendSlaveNodeInformation(byte nodeId, bool listening, byte generic, byte specific, byte[] nodeParameter);

        TransmitStatuses SendSlaveNodeInformation(byte sourceId, byte destinationId, TransmitOptions txOptions);

        byte[] SetSlaveLearnMode(byte nodeId, SlaveLearnMode learnMode);

        NodeMask GetVirtualNodes();

        void SetSlaveNodeInformation(byte nodeId, byte listening, byte generic, byte specific, byte[] nodeParameter);
    }
}
