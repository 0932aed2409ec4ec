namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles a status of a failed node replacement.
    /// </summary>
    public delegate void FailedNodeStatusChangedEventHandler(FailedNodeStatusChangedEventArgs args);
}
