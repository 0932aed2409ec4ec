using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Static Update Controller
    /// </summary>
    public class StaticUpdateController : Controller, IStaticUpdateController
    {
        /// <summary>
        /// Create a object with the Static Update Controller functionality
        /// </summary>
        /// <param name="sessionLayer">The sessionLayer that the device exist in</param>
        internal StaticUpdateController(ISessionLayer sessionLayer)
            : base(sessionLayer)
        { }

        /// <summary>
        /// Enable SUC/SIS feature for a local controller.
        /// </summary>
        public void EnableSUC()
        {
            // Always throws, so SUC/SIS cannot be turned on through this class.
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Create a new primary controller when old primary fails.
        /// </summary>
        public void CreateNewPrimaryController()
        {
            // Always throws; callers need another way to take over from a failed primary.
            throw new System.Exception("The method or operation is not implemented.");
        }
    }
}
