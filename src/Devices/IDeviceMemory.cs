namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// The memory (EEPROM) of a Z-Wave module.
    /// </summary>
    public interface IDeviceMemory
    {
        /// <summary>
        /// The device this memory belongs to.
        /// </summary>
        IDevice Device { get; set; }

        /// <summary>
        /// Reads the home id and own node id into the device's HomeId and Id.
        /// </summary>
        void GetId();

        /// <summary>
        /// Writes one byte at the given offset.
        /// </summary>
        bool PutByte(uint offset, byte value);

        /// <summary>
        /// Reads length bytes from the given offset.
        /// </summary>
        byte[] GetBuffer(uint offset, int length);

        /// <summary>
        /// Writes the first length bytes of buffer at the given offset.
        /// </summary>
        bool PutBuffer(uint offset, byte[] buffer, uint length);
    }
}
