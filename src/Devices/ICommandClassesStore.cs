/*
 * Holds command class data per node: Items exposes NodeBitmask entries, and Store takes a node and
 * a class and reports a bool result.
 */
namespace Pridevex.ZWave.Devices
{
    using Pridevex.ZWave;

    public interface ICommandClassesStore
    {
        NodeBitmask[] Items { get;}

        void Load();

        bool Store(byte nodeId, byte cmdClass);

        byte[] CmdClasses(byte nodeId);

        bool IsSupported(byte nodeId, byte cmdClass);

        void ClearEEPROMData();
    }
}
