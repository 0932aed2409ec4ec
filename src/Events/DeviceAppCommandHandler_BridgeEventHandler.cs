namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles an application command received by a bridge controller.
    /// </summary>
    public delegate void DeviceAppCommandHandler_BridgeEventHandler(DeviceAppCommandHandler_BridgeEventArgs args);
}
