using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Enhanced slave, has the ability to change node info and it have a serverside for Controller command class support
    /// </summary>
    public class EnhancedSlave : Slave, IEnhancedSlave
    {
        /// <summary>
        /// Create a object with the Enhanced Slave functionality
        /// </summary>
        /// <param name="sessionLayer">The sessionLayer that the device exist in</param>
        internal EnhancedSlave(ISessionLayer sessionLayer)
            : base(sessionLayer)
        { }

        /// <summary>
        /// Loads a number of routines (nodes) eligible for a route from source node
        /// to destination node via hop node.
        /// </summary>
        public void RequestNewRouteDestinations()
        {
            // Always throws; route destinations cannot be requested through this class.
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Checks if a node is in direct communication range.
        /// </summary>
        public void IsNodeWithinDirectRange()
        {
            // Always throws, and since it returns nothing, no range result could be reported
            // anyway.
            throw new System.Exception("The method or operation is not implemented.");
        }
    }
}
