namespace Pridevex.ZWave.Devices
{
	/// <summary>
	/// Holds information regarding a command class and the supported nodes of that command class.
	/// </summary>
    /// <remarks>
    /// Instances of this class is holded by Device objects.
    /// </remarks>
    public class CommandClassesStoreItem
    {
        private byte mCommandClass;
        /// <summary>
        /// The array is stored by reference, not copied, so later changes by the caller show
        /// through.
        /// </summary>
        private byte[] mNodeMask;

        /// <summary>
        /// This leaves NodeMask null and CommandClass zero.
        /// </summary>
        public CommandClassesStoreItem() { }
        public CommandClassesStoreItem(byte commandClass,byte[] nodeMask)
        {
            CommandClass = commandClass;
            NodeMask = nodeMask;
        }
        public byte CommandClass
        {
            get { return mCommandClass; }
            set { mCommandClass = value; }
        }
        public byte[] NodeMask
        {
            get { return mNodeMask; }
            set { mNodeMask = value; }
        }
    }
}
