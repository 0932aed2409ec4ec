using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.SerialPortApplication
{
    /// <summary>
    /// Serial API commands of the slave libraries; the same numbers as CommandTypes.
    /// </summary>
    public enum SerialApiCommands : byte
    {
        /// <summary>
        /// Reset to factory defaults.
        /// </summary>
        SET_DEFAULT = CommandTypes.SerialApiSetDefault,

        /// <summary>
        /// Set learn mode.
        /// </summary>
        SET_LEARN_MODE = CommandTypes.SerialApiSetLearnMode,
    }
}
