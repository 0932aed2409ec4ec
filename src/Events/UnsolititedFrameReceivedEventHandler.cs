namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles a frame that no controller operation consumed.
    /// </summary>
    public delegate void UnsolititedFrameReceivedEventHandler(UnsolititedFrameReceivedArgs args);
}
