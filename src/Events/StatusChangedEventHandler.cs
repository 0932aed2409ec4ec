namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles a change of a device's connection status.
    /// </summary>
    public delegate void StatusChangedEventHandler(StatusChangedArgs args);
}
