namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles an application command received from a node.
    /// </summary>
    public delegate void DeviceAppCommandHandlerEventHandler(DeviceAppCommandHandlerEventArgs args);
}
