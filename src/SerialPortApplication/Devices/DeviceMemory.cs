using System.Collections.Generic;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// The memory of a Z-Wave module, through the serial API memory functions. Offsets go out
    /// as two bytes, most significant first.
    /// </summary>
    public class DeviceMemory : IDeviceMemory
    {
        private ISessionLayer mSessionLayer;
        private IDevice mDevice;

        /// <summary>
        /// Creates the memory of a device on the given session layer, which may be null for a
        /// node record that never talks to the module.
        /// </summary>
        public DeviceMemory(ISessionLayer sessionLayer)
        {
            mSessionLayer = sessionLayer;
        }

        /// <summary>
        /// The device this memory belongs to.
        /// </summary>
        public IDevice Device
        {
            get { return mDevice; }
            set { mDevice = value; }
        }

        /// <summary>
        /// Reads the home id (four bytes) and own node id into the device.
        /// </summary>
        public void GetId()
        {
            byte[] id = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdMemoryGetId, null);
            if (id != null && id.Length > 4)
            {
                mDevice.HomeId = new byte[] { id[0], id[1], id[2], id[3] };
                mDevice.Id = id[4];
            }
        }

        /// <summary>
        /// Writes one byte; true when the module reports it written.
        /// </summary>
        public bool PutByte(uint offset, byte value)
        {
            byte[] result = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdMemoryPutByte,
                new byte[] { (byte)(offset >> 8), (byte)offset, value });
            return result.Length > 0 && result[0] != 0;
        }

        /// <summary>
        /// Reads length bytes from the offset.
        /// </summary>
        public byte[] GetBuffer(uint offset, int length)
        {
            return mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdMemoryGetBuffer,
                new byte[] { (byte)(offset >> 8), (byte)offset, (byte)length });
        }

        /// <summary>
        /// Writes the first length bytes of buffer and waits for the write callback; true when
        /// the module accepted the write.
        /// </summary>
        public bool PutBuffer(uint offset, byte[] buffer, uint length)
        {
            List<byte> request = new List<byte>();
            request.Add((byte)(offset >> 8));
            request.Add((byte)offset);
            request.Add((byte)(length >> 8));
            request.Add((byte)length);
            for (int i = 0; i < length; i++)
                request.Add(buffer[i]);
            request.Add(mSessionLayer.SequenceNumber);

            List<byte[]> result = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdMemoryPutBuffer, 2,
                (int)mSessionLayer.RequestTimeout.TotalMilliseconds, request.ToArray());
            return result.Count > 0 && result[0].Length > 0 && result[0][0] != 0;
        }
    }
}
