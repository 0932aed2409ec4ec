namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// A slave with the routing slave library.
    /// </summary>
    public interface IRoutingSlave : ISlave
    {
        /// <summary>
        /// Requests new return route destinations; not implemented.
        /// </summary>
        void RequestNewRouteDestinations();

        /// <summary>
        /// Tells whether a node is within direct range; not implemented.
        /// </summary>
        void IsNodeWithinDirectRange();
    }
}
