/*
 * Declares association lookups and edits keyed by node and group IDs. Creating and removing take
 * the same arguments: a source device, a group, target nodes and a route-assignment flag.
 */
namespace Pridevex.ZWave.Devices
{
    public interface IAssociation
    {
        byte GetGroupings(byte nodeId);

        byte[] GetAssociations(byte groupId, byte nodeId);

        void CreateAssociation(IDevice srcNode, byte groupId, byte[] nodes, bool assignRoutes);

        void RemoveAssociation(IDevice srcNode, byte groupId, byte[] nodes, bool assignRoutes);      
    }
}
