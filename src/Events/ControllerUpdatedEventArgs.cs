/*
 * Carries the changed device and its ApplicationControllerUpdateStatuses value as public fields,
 * which the constructor fills as given and callers may later overwrite.
 */
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Events
{    
    public class ControllerUpdatedEventArgs
    {        
        public IDevice ChangedNode;
        public ApplicationControllerUpdateStatuses ChangedStatus;
                        
        public ControllerUpdatedEventArgs(IDevice changedNode, ApplicationControllerUpdateStatuses status)
        {
            ChangedNode = changedNode;
            ChangedStatus = status;
        }
    }
}
