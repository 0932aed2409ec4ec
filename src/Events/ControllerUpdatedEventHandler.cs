namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles an application controller update.
    /// </summary>
    public delegate void ControllerUpdatedEventHandler(ControllerUpdatedEventArgs args);
}
