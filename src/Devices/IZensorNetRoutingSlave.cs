namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// Zensor Net router slave node.
    /// </summary>
    public interface IZensorNetRoutingSlave : IDevice
    {
        /// <summary>
        /// With this command a ZensorNet Router Node can initiate that the node that initiates
        /// inclusion and exchange of the command classes that is common to the nodes. This command
        /// will activate the specified start mode described above.
        /// </summary>
        void ZensorNetBind();

        /// <summary>
        /// With this command a ZensorNet Node can send data to another ZensorNet node using the re-
        /// broadcasting flood functionality, meaning that the destination node might receive data more
        /// than once.
        /// </summary>
        void ZensorSendDataFlood();

        /// <summary>
        /// Return the Node ID from the node.
        /// </summary>
        void ZensorGetID();
    }
}
