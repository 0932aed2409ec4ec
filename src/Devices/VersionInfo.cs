/*
 * Pairs a version string with a Libraries value as two plain read-write properties; neither setter
 * checks its input, so the string stays null and the enum keeps its default until set.
 */
using System;
using Pridevex.ZWave.Enums;


namespace Pridevex.ZWave.Devices
{
    /// <remarks>
    /// Non-standard devices has vendor defined version string that
    /// contains library information.
    /// </remarks>
    public class VersionInfo
    {
        private string mVersion;
        private Libraries mLibrary;
        public string Version
        {
            get
            {
                return mVersion;
            }
            set
            {
                mVersion = value;
            }
        }
        public Libraries Library
        {
            get
            {
                return mLibrary;
            }
            set
            {
                mLibrary = value;
            }
        }
    }
}
