namespace Pridevex.ZWave.Devices
{
    using Pridevex.ZWave.Enums;
    using Pridevex.ZWave.Events;

    /// <summary>
    /// Devices must be comparable and equatable. CompareTo returning 0 should agree with Equals
    /// returning true for the same pair.
    /// </summary>
    public interface IDevice: System.IDisposable, System.IComparable<IDevice>, System.IEquatable<IDevice>
    {
        event StatusChangedEventHandler ConnectionStatusChanged;

        /// <summary>
        /// Occurs when a device receives a application command.
        /// </summary>
        event DeviceAppCommandHandlerEventHandler ApplicationCommandHandlerEvent;

        /// <summary>
        /// Occurs when a device receives a application command as a slave.
        /// </summary>
        event DeviceAppSlaveCommandHandlerEventHandler ApplicationSlaveCommandHandlerEvent;

        /// <summary>
        /// Occurs when receiving an answer froma  remote bridge controller.
        /// </summary>
        event DeviceAppCommandHandler_BridgeEventHandler ApplicationCommandHandler_BridgeEvent;

        /// <summary>
        /// A node ID is one byte, so the full range is 0 to 255.
        /// </summary>
        byte Id { get; set; }

        /// <summary>
        /// The type does not fix the length of the home ID, and being an array it may also be null.
        /// </summary>
        byte[] HomeId { get; set; }

        string Type { get; set; }

        /// <summary>
        /// This is a raw byte. Cast it to ChipTypes to compare; 0 maps to UNKNOWN.
        /// </summary>
        byte ChipType { get; set; }

        byte ChipRevision { get; set; }

        byte SerialApiVersion { get; set; }

        /// <summary>
        /// Gets or sets the name of the serial port.
        /// </summary>
        /// <value>
        /// The name of the serial port.
        /// </value>
        string SerialPort{ get; set; }

        /// <summary>
        /// Gets or sets the device timer.
        /// </summary>
        /// <value>
        /// The device timer.
        /// </value>
        IDeviceTimer Timer{ get; set; }

        /// <summary>
        /// Gets or sets the device memory type.
        /// </summary>
        /// <value>
        /// The device memory.
        /// </value>
        IDeviceMemory Memory{ get; set; }

        /// <summary>
        /// Gets a collection of all available LEDs on the device.
        /// </summary>
        DeviceLedCollection Leds{ get; }

        /// <summary>
        /// Gets or sets the device flash.
        /// </summary>
        /// <value>
        /// The device flash.
        /// </value>
        IDeviceFlash Flash { get; set;}

        /// <summary>
        /// Gets or sets the connection status.
        /// </summary>
        ConnectionStatuses ConnectionStatus{ get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        VersionInfo Version{ get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device uses the slave API commands.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is slave API; otherwise, <c>false</c>.
        /// </value>
        bool IsSlaveApi{ get; set; }

        /// <summary>
        /// IsListening and SyncCount below have no setter; the other node properties are all
        /// settable.
        /// </summary>
        bool IsVirtual{ get; set; }

        bool IsFailed{ get; set; }

        byte Capability{ get; set; }

        byte Security{ get; set; }

        byte Reserved{ get; set; }

        /// <summary>
        /// Basic, Generic and Specific are separate bytes, but SetNodeInformation takes only
        /// generic and specific.
        /// </summary>
        byte Basic{ get; set; }

        byte Generic{ get; set; }

        byte Specific{ get; set; }

        bool IsListening{ get; }

        byte SyncCount{ get; }

        /// <summary>
        /// Setting a new array leaves callers that hold the old reference with the old contents.
        /// </summary>
        byte[] SupportedCommandClasses{ get; set; }

        NodeBitmask CapabilityBitmask{ get; set; }

        /// <summary>
        /// Returns wheter a Serial API command is supported (implemented) in the firmware.
        /// </summary>
        /// <param name="commandId">The command id.</param>
        /// <returns><c>true</c> if the command is supported, <c>false</c> otherwise.</returns>
        bool IsSupportedSerialApiCommand(byte commandId);

        /// <summary>
        /// intEnable is a raw byte, not a bool.
        /// </summary>
        void SetSleepMode(SleepMode mode, byte intEnable);

        /// <summary>
        /// Each timeout is one byte, and the reply comes back as raw bytes, not as a parsed result.
        /// </summary>
        byte[] SerialApiSetTimeouts(byte acknowledgeTimeout, byte timeout);

        /// <summary>
        /// Indicated whether a Serial API commandis supported (implemented) in the firmware.
        /// </summary>
        /// <param name="commandId">The command Id.</param>
        /// <param name="throwException"><c>true</c> if exception should be thrown if the command id is not supported, <c>false</c> otherwise.</param>
        /// <returns><c>true</c> if the command is supported, <c>false</c> otherwise.</returns>
        /// <exception cref="NotSupportedException">Thrown if the the command id does not match.</exception>
        bool IsSupportedSerialApiCommand(byte commandId, bool throwException);

        void Reset();

        /// <summary>
        /// Send methods report delivery as TransmitStatuses. SendDataMulti takes a list of node
        /// IDs, and SendDataMR adds an explicit route and an int timeout.
        /// </summary>
        TransmitStatuses SendData(byte nodeId, byte[] data, TransmitOptions txOptions);

        TransmitStatuses SendDataMeta(byte nodeId, byte[] data, TransmitOptions txOptions);

        TransmitStatuses SendDataMulti(System.Collections.Generic.List<byte> nodeIdList, byte[] data, TransmitOptions txOptions);

        TransmitStatuses SendDataMR(byte nodeId, byte[] data, TransmitOptions txOptions, byte[] route, int timeout);

        bool SetProgrammingMode(bool enable);

        void EraseChip(bool isAsic);

        /// <summary>
        /// Returns void, whereas ReadLockBits returns the lock byte.
        /// </summary>
        void ReadSignatureBits();


        byte ReadLockBits();

        bool WriteLockBits(byte lockBits);

        /// <summary>
        /// The overloads without xtalFrequencyMHz leave the crystal frequency to the
        /// implementation; the others take it in MHz as a float.
        /// </summary>
        bool SetWriteCycleTime();

        bool SetWriteCycleTime(float xtalFrequencyMHz);

        byte CalculateWriteCycle();

        byte CalculateWriteCycle(float xtalFrequencyMHz);

        /// <summary>
        /// The port name passed here is separate from the SerialPort property.
        /// </summary>
        void Open(string portName);

        void Close(); 

        VersionInfo GetVersion();

        void GetCapabilities();

        byte[] SerialApiInitData();

        bool SetMode(WorkingModes mode);

        /// <summary>
        /// Sets the bootloader mode.
        /// </summary>
        /// <param name="enable">if set to <see langword="true" /> [enable].</param>
        /// <returns><see langword="true" /> if successfull, <see langword="false" /> if the function could not verify the result.</returns>
        /// <exception cref="System.ApplicationException">Error 'Unable to read bootloader version'. The serial API doesn't support the get bootloader version command.</exception>
        /// <exception cref="System.NotSupportedException">The command is not supported on the current device.</exception>
        /// <exception cref="System.TimeoutException">The operation exceeded the specified timeout limit.</exception>
        bool SetBootLoaderMode(bool enable);

        /// <summary>
        /// Gets the current firmware version.
        /// </summary>
        /// <param name="version">out int version</param>
        /// <param name="revision">out int revision</param>
        /// <returns><c>true</c> if successfull, <c>false</c> in all other cases.</returns>
        bool GetCurrentFirmwareVersion(out int version, out int revision);


        /// <summary>
        /// randomBytes is an int, but the signature does not tie it to the length of the returned
        /// array.
        /// </summary>
        byte[] GetRandomNumber(int randomBytes);

        TransmitStatuses SendNodeInformation(byte destination, TransmitOptions txOptions);

        bool SetRFReceiveMode(byte mode);

        /// <summary>
        /// Takes a bool but returns a LearnMode value.
        /// </summary>
        LearnMode SetLearnMode(bool learnMode);

        /// <summary>
        /// isListening is a bool here, while the bridge's SetSlaveNodeInformation takes a byte.
        /// </summary>
        void SetNodeInformation(bool isListening, byte generic, byte specific, byte[] nodeParameter);

        /// <summary>
        /// SetDefault and Reset are distinct members, and neither returns a result.
        /// </summary>
        void SetDefault();

        TransmitStatuses SendTestFrame(byte nodeId, PowerLevels powerLevel);

        RequestNetworkUpdateStatuses RequestNetworkUpdate();

        RediscoveryNeededReturnValues RediscoveryNeeded(byte nodeId);
    }
}
