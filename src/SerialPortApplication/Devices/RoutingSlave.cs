/*
 * Represents a routing slave node reached through a session layer. Construction is internal and
 * only passes the session layer on to Slave, so all command plumbing comes from Slave and Device.
 */
using System;
using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    public class RoutingSlave : Slave, IRoutingSlave
    {
        internal RoutingSlave(ISessionLayer sessionLayer)
            : base(sessionLayer)
        {
        }

        public void RequestNewRouteDestinations()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void IsNodeWithinDirectRange()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
