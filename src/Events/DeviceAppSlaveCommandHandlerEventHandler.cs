namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles an application command received by a slave.
    /// </summary>
    public delegate void DeviceAppSlaveCommandHandlerEventHandler(DeviceAppSlaveCommandHandlerEventArgs args);
}
