using System;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave
{
    /// <summary>
    /// A frame is built from a Type, a Command and payload bytes appended in call order. Both
    /// AddPayload overloads report through a bool.
    /// </summary>
    public interface IDataFrame
    {
        /// <summary>
        /// Adds the collection of byte[] onto the end of the existing frame.
        /// </summary>
        /// <param name="data"></param>
        bool AddPayload(byte[] data);

        /// <summary>
        /// Adds a byte onto the end of the existing frame.
        /// </summary>
        /// <param name="data"></param>
        bool AddPayload(byte data);

        /// <summary>
        /// Gets or sets the z-wave command.
        /// </summary>
        byte Command { get; set; }

        /// <summary>
        /// Gets or sets the frame's type.
        /// </summary>
        FrameTypes Type { get; set; }

        byte[] GetFrameBuffer();
    }
}
