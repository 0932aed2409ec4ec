namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles bytes read by the transport layer.
    /// </summary>
    public delegate void DataReceivedEventHandler(DataReceivedEventArgs args);
}
