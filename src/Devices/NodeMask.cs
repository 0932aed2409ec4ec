using System;

namespace Pridevex.ZWave.Devices
{
	/// <summary>
	/// A node mask is a byte array containing information about nodes.
	/// If the bit is set then the node exist otherwise not.
	/// </summary>
	public class NodeMask
	{
		/// <summary>
		/// The 29 bytes hold 232 bits, one per node ID from 1 to 232. Node 1 is bit 0 of byte 0.
		/// </summary>
		private byte[] nodeMask;
		/// <summary>
		/// Initializes the class with length of network mask (29 bytes).
		/// </summary>
		public NodeMask()
        {
            nodeMask = new byte[29];
		}
        /// <summary>
		/// Changes the mask if specified value has 29 bytes length.
		/// </summary>
		/// <param name="_nodeMask">Node mask as byte array.</param>
		public NodeMask(byte[] _nodeMask)
		{
			if (_nodeMask == null)
			{
				throw new ArgumentNullException("_nodeMask");
			}

			if (nodeMask == null)
			{
				nodeMask = new byte[29];
			}
			
        // An array of any other length is ignored, leaving every bit clear. Bytes are copied, so
        // later changes to the caller's array are not seen.
        if (_nodeMask.Length == 29)
			{
				for (int i = 0; i < 29; i++)
				{
					nodeMask[i] = _nodeMask[i];
				}
			}
		}

		/// <summary>
		/// Clears the bits of node mask.
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < 29; i++)
			{
				nodeMask[i] = 0;
			}
		}

		/// <summary>
		/// Gets the specified bit is set or not.
		/// </summary>
		/// <param name="nodeId">Corresponding Z-Wave Node Id in mask.</param>
		/// <returns>Returns true if nodeId is between 1-232 and the corresponding bit is set.</returns>
		public bool Get(int nodeId)
		{
		    // Out-of-range IDs, including 0 and negatives, return false rather than throwing.
		    if (nodeId <= 0 || nodeId > 232)
            {
			    return false;
		    }

		    // For example, node 10 gives segment 9 >> 3 = 1 and bit 9 & 7 = 1. Node 232 gives byte
		    // 28, bit 7.
		    int segment = (nodeId - 1) >> 3;
		    int bit = (nodeId - 1) & 7;
		    return (nodeMask[segment] & (1 << bit)) != 0;
		}

        /// <summary>
        /// Sets the bit at the given Z-Wave node ID to the given value.
        /// </summary>
        /// <param name="nodeId">Z-Wave node ID.</param>
        /// <param name="value">Value to set bit to, true or false.</param>
        /// <returns>Returns true if the node ID is valid.</returns>
        public bool Set(int nodeId, bool value)
        {
            // Out-of-range IDs leave the mask untouched and return false.
            if (nodeId > 0 && nodeId <= 232)
            {
                int segment = (nodeId - 1) >> 3;
                int bit = (nodeId - 1) & 7;
                if (value)
                {
                    nodeMask[segment] = (byte) (nodeMask[segment] | (1 << bit));
                }
                else
                {
                    nodeMask[segment] = (byte) (nodeMask[segment] & ~(1 << bit));
                }   

                return true;
            }
            return false;
        }
	}
}
