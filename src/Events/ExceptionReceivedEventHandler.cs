namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles a failure reported by a lower layer.
    /// </summary>
    public delegate void ExceptionReceivedEventHandler(ExceptionReceivedEventArgs args);
}
