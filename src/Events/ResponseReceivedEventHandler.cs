namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles a data frame passed on by the session layer.
    /// </summary>
    public delegate void ResponseReceivedEventHandler(ResponseReceivedEventArgs args);
}
