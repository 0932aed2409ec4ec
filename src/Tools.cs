using System;
using System.Diagnostics;
using System.Text;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Formatting and diagnostic helpers shared by the layers and devices.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Formats a byte as two upper-case hex digits: 0x0A gives "0A".
        /// </summary>
        public static string ToHexString(byte value)
        {
            return value.ToString("X2");
        }

        /// <summary>
        /// Formats bytes as upper-case hex pairs joined by spaces: {0x01, 0xAB} gives "01 AB".
        /// </summary>
        public static string ToHexString(byte[] data)
        {
            StringBuilder text = new StringBuilder();
            if (data != null)
            {
                foreach (byte b in data)
                {
                    if (text.Length > 0)
                        text.Append(' ');
                    text.Append(b.ToString("X2"));
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Writes a diagnostic message to the trace listeners.
        /// </summary>
        public static void _writeDebugDiagnosticMessage(string message, bool addTimeStamp, bool newLine)
        {
            _writeDebugDiagnosticMessage(message, addTimeStamp, newLine, 1);
        }

        /// <summary>
        /// Writes a diagnostic message to the trace listeners, indented by its level.
        /// </summary>
        public static void _writeDebugDiagnosticMessage(string message, bool addTimeStamp, bool newLine, int level)
        {
            string text = new string(' ', Math.Max(0, level - 1) * 2) +
                (addTimeStamp ? DateTime.Now.ToString("HH:mm:ss.fff ") : "") + message;
            if (newLine)
                Trace.WriteLine(text);
            else
                Trace.Write(text);
        }
    }
}
