namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Handles a status callback of add node, remove node, controller change and create new primary.
    /// </summary>
    public delegate void NodeStatusChangedEventHandler(NodeStatusChangedEventArgs args);
}
