namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles a frame parsed by the frame layer.
    /// </summary>
    public delegate void FrameReceivedEventHandler(FrameReceivedEventArgs args);
}
