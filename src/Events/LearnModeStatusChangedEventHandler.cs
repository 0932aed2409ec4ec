namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles a learn mode callback.
    /// </summary>
    public delegate void LearnModeStatusChangedEventHandler(LearnModeStatusChangedEventArgs args);
}
