namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    using System;
    using Pridevex.Framework;

    using Pridevex.ZWave.Devices;

    /// <summary>
    /// Stores the command classes from slave nodes in the network. 
    /// This class provides simple functionality for get information of the node's ability to be "controlled" by or respond to certain commands. 
    /// The CmdClass can respond to or be controlled by a certain command; for example:
    /// - the switchmultilevel class can be controlled by the switch multilevel dimmer command To change the level.
    /// - the binaryswitch class can be controlled by the binary switch command; The state can also be read from the controllable node.
    /// There is also the method IsSupported(byte nodeId, byte cmdClass) which just provide information of the node's supported command classes.
    /// The stored data is up to a maximum of 32 different classes to be stored in the EEPROM on the controller chip and up to 232 nodes can be stored for each of the storable command classes.
    /// </summary>
    public class CommandClassesStore : ICommandClassesStore
    {
        // Defines the EEPROM position of the command classes store feature.
        private const uint EEPROM_START = 0x100;
        private const uint EEP_MAX_CLASSES = 32;
        /// <summary>
        /// Node masks follow the 32-byte class table, so they start at 0x100 + 32 = 0x120 (288).
        /// Mask n lives at 288 + n * 29; mask 2 starts at 346 and the last mask ends at 288 + 32 *
        /// 29 = 1216.
        /// </summary>
        private const uint EEP_CLASS_START = EEP_MAX_CLASSES + EEPROM_START;
        /// <summary>
        /// 29 bytes hold 232 node bits, one bit per node (232 / 8 = 29).
        /// </summary>
        private const byte EEP_BITMASK_LENGTH = 29;

        // Variables.
        private IController mController;
        /// <summary>
        /// A zero entry marks a free slot. Each slot index selects the node mask with the same
        /// index.
        /// </summary>
        private byte[] storedClasses = new byte[EEP_MAX_CLASSES];
        private NodeBitmask[] mNodeMasks;

        /// <summary>
        /// Creates an object of the class CommandClassesStore. 
        /// The constructor requires a IController to obtain control of the EEPROM.
        /// </summary>
        /// <param name="controller">The controller used in the communication with the network.</param>
        public CommandClassesStore(IController controller)
        {
            this.mController = controller;
        }

        /// <summary>
        /// Loads information from the EEPROM into an object of type CommandClassesStore.
        /// </summary>
        public void Load()
        {
            // Every mask is created empty first, so slots that are free or fail to read still have
            // a usable, empty mask. Load must run before Store, CmdClasses, IsSupported, Items or
            // ClearEEPROMData, which use the node masks.
            this.mNodeMasks = new NodeBitmask[EEP_MAX_CLASSES];

            for (int i = 0; i < EEP_MAX_CLASSES; i++)
            {
                this.mNodeMasks[i] = new NodeBitmask(EEP_BITMASK_LENGTH);                   
            }

            GetStoredClassTable();

            for (byte i = 0; i < storedClasses.Length; i++)
            {
                // Only slots holding a class have a mask read from EEPROM.
                if (storedClasses[i] != 0)
                {
                    GetStoredMask(i);
                }
            }
        }

        /// <summary>
        /// Stores a specific command class for a specific node into the store.
        /// </summary>
        /// <param name="nodeId">The nodeId to store the command class for.</param>
        /// <param name="cmdClass">The commandclass to store for this nodeId.</param>
        /// <returns>Returns a boolean value to indicate the success of the operation.</returns>
        public bool Store(byte nodeId, byte cmdClass)
        {
            uint i = 0;
            uint emptyClassIndex = EEP_MAX_CLASSES;
            bool stored;
            
            for (i = 0; i < EEP_MAX_CLASSES; i++)
            {
                // Remembers only the first free slot but keeps scanning, because the class may
                // already sit in a later slot.
                if (storedClasses[i] == 0 && emptyClassIndex == EEP_MAX_CLASSES)
                {
                    emptyClassIndex = i;
                }

                if (storedClasses[i] == cmdClass)
                {
                    break;
                }
            }

            // The loop only breaks early on a match, so i below 32 means the class already has a
            // slot.
            if (i < EEP_MAX_CLASSES)
            {
                stored = StoreNodeMaskByte(nodeId, (byte)i, true);
            }
            else if (emptyClassIndex < EEP_MAX_CLASSES)
            {
                // The class table entry is written before the mask byte, so after a reload Load
                // finds this slot non-zero and reads its mask.
                if (!StoreClassIndex((byte)emptyClassIndex, cmdClass))
                {
                    return false;
                }
                // A newly claimed slot may still hold bits from earlier data, so its mask is
                // cleared, in memory and on the chip, before the node's bit is set.
                mNodeMasks[emptyClassIndex].ZWaveNodeMaskClear();
                stored = this.mController.Memory.PutBuffer(EEP_CLASS_START + emptyClassIndex * EEP_BITMASK_LENGTH, mNodeMasks[emptyClassIndex].Get(), EEP_BITMASK_LENGTH);
                stored &= StoreNodeMaskByte(nodeId, (byte)emptyClassIndex, true);
            }
            else
            {
                // All 32 slots hold other classes, so nothing is written.
                return false;
            }

            // False when the chip did not take a mask write, so the node is not kept after a reload.
            return stored;
        }

        /// <summary>
        /// Gets all supported command classes for a specific node.
        /// </summary>
        /// <param name="nodeId">The nodeId to get the supported command classes from.</param>
        /// <returns>Returns an array of command classes.</returns>
        public byte[] CmdClasses(byte nodeId)
        {
            byte[] Result = new byte[EEP_MAX_CLASSES];
            int CmdClassIndex = 0;
            for (uint i = 0; i < EEP_MAX_CLASSES; i++)
            {
                if (storedClasses[i] != 0 && mNodeMasks[i].ZWaveNodeMaskNodeIn(nodeId))
                {
                    Result[CmdClassIndex++] = storedClasses[i];
                }
            }
            if (CmdClassIndex != 0)
            {
                // Trims the 32-byte buffer to the number of classes found, keeping their slot
                // order.
                byte[] newResult = new byte[CmdClassIndex];
                while (CmdClassIndex > 0)
                {
                    newResult[CmdClassIndex - 1] = Result[CmdClassIndex - 1];
                    CmdClassIndex--;
                }
                return newResult;
            }
            
            // Returns null, not an empty array, when the node has no stored classes.
            return null;
        }


        /// <summary>
        /// Checks if the node supports the specified command class.
        /// </summary>
        /// <param name="nodeId">The node to check.</param>
        /// <param name="cmdClass">The command class to check for on the specified node.</param>
        /// <returns>Returns true if the command class is supported, otherwise false.</returns>
        public bool IsSupported(byte nodeId, byte cmdClass)
        {
            byte maskNo = CmdClassToIndex(cmdClass);
            // 0xFF is the not-found marker from CmdClassToIndex. It is safe to use because a slot
            // index never exceeds 31.
            return (maskNo == 0xFF) ? false : (mNodeMasks[maskNo].ZWaveNodeMaskNodeIn(nodeId));
        }

        /// <summary>
        /// Converts a command class to a index for the node mask stored in the device memory.
        /// </summary>
        /// <param name="cmdClass">The class to get the index for.</param>
        /// <returns>Nodemask index is returned.</returns>
        private byte CmdClassToIndex(byte cmdClass)
        {
            byte maskNo = 0;
            for (maskNo = 0; maskNo < EEP_MAX_CLASSES; maskNo++)
            {
                if (cmdClass == storedClasses[maskNo])
                {
                    break;
                }
            }

            // Returns the first matching slot, or 0xFF when no slot holds the class.
            return (maskNo == EEP_MAX_CLASSES) ? (byte)0xFF : maskNo;
        }

        /// <summary>
        /// Stores the byte representing a nodemask to the EEPROM.
        /// </summary>
        /// <param name="nodeId">NodeId of the node.</param>
        /// <param name="index">Index in the class table for the nodemask.</param>
        /// <param name="val">Value to be set true</param>
        /// <returns>True when the chip accepted the byte.</returns>
        private bool StoreNodeMaskByte(byte nodeId, byte index, bool val)
        {
            // Example: class slot 1 and node 17 give offset 288 + 29 = 317 and mask byte
            // (17 - 1) >> 3 = 2, so EEPROM byte 319 is written. Node n is bit n - 1, as in
            // NodeBitmask, so node 8 stays in byte 0.
            uint offset = EEP_CLASS_START + (uint)(index * EEP_BITMASK_LENGTH);
            uint maskIndex = (uint)((nodeId - 1) >> 3);

            if (val)
            {
                this.mNodeMasks[index].ZWaveNodeMaskSetBit(nodeId);                
            }
            else
            {
                this.mNodeMasks[index].ZWaveNodeMaskClearBit(nodeId);                
            }
            // Only the single mask byte holding this node's bit is written, not the whole 29-byte
            // mask.
            return this.mController.Memory.PutByte(offset + maskIndex, mNodeMasks[index].Get(nodeId));
        }

        /// <summary>
        /// Get the stored node mask from memory on the chip.
        /// </summary>
        /// <param name="maskNo">MaskIndex to get.</param>
        private void GetStoredMask(byte maskNo)
        {
            try
            {
                byte[] mask = this.mController.Memory.GetBuffer(EEP_CLASS_START + (uint)(maskNo * EEP_BITMASK_LENGTH), EEP_BITMASK_LENGTH);
                if (this.mNodeMasks.Length > maskNo)
                {
                    this.mNodeMasks[maskNo].Store(mask);
                }
            }
            catch (Exception e)
            {
                // A failed mask read leaves that mask empty and is only written to the console.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Stores a command class to the next emptyindex. No further checks are made, so be aware of duplicates.
        /// </summary>
        /// <param name="index">Index in EEPROM for the class.</param>
        /// <param name="cmdClass">cmdClass to store.</param>
        /// <returns>True when the chip accepted the entry.</returns>
        private bool StoreClassIndex(byte index, byte cmdClass)
        {
            try
            {
                // The in-memory table takes the class only once the chip has it, so a failed
                // write leaves the slot free in both.
                if (this.mController.Memory.PutByte(EEPROM_START + index, cmdClass))
                {
                    storedClasses[index] = cmdClass;
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Get the stored table with the map of command classes. This table is used in the class.
        /// </summary>
        private void GetStoredClassTable()
        {
            try
            {
                byte[] store = this.mController.Memory.GetBuffer(EEPROM_START, (int)EEP_MAX_CLASSES);
                // The table is replaced only when all 32 bytes come back. Otherwise the previous
                // table stays, which is all zeros before the first load.
                if (store.Length == storedClasses.Length)
                {
                    storedClasses = store;
                }
            }
            catch (Exception e)
            {
                // A read failure is logged, and the store continues with the table it already has.
                Tools._writeDebugDiagnosticMessage("GetStoredClassTable" + e.Message,true, true);
            }
        }

        /// <summary>
        /// Returns the bitmask used to store information.
        /// </summary>
        public NodeBitmask[] Items
        {
            get
            {
                return this.mNodeMasks;
            }
        }

        /// <summary>
        /// Check if node is in nodeMask.
        /// </summary>
        /// <param name="nodeId">The id of the node to test for.</param>
        /// <param name="mask">The mask-array.</param>
        /// <returns>True or false.</returns>
        public static bool NodeInMask(byte nodeId, byte[] mask)
        {
            if (nodeId < 0x01)
            {
                return false;
            }
            // Node 1 maps to bit 0 of byte 0, and node 9 maps to bit 0 of byte 1. Node 0 is
            // rejected above because it has no bit.
            nodeId--;

            if (((mask[(nodeId) >> 3] >> (nodeId & 0x07)) & 0x01) != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///  Set a bit in the nodeMask.
        /// </summary>
        /// <param name="nodeId">The node to set the bit for.</param>
        /// <param name="mask">The mask-array.</param>
        public static void NodeMaskSetBit(byte nodeId, byte[] mask)
        {
            // Node n is bit n - 1, as in NodeInMask, so node 9 sets bit 0 of byte 1.
            nodeId--;
            mask[nodeId >> 3] |= (byte)((0x01) << (nodeId & 0x07));
        }

        /// <summary>
        /// Clears all data maintained by the CommandClassesStore from EEPROM. This is not for day-to-day use and could have unintended influences. Only use in rare cases.
        /// </summary>
        public void ClearEEPROMData()
        {
            int i;
            for (i = 0; i < EEP_MAX_CLASSES; i++)
            {
                this.mNodeMasks[i].ZWaveNodeMaskClear();
                // The same 29-byte areas that Load reads.
                this.mController.Memory.PutBuffer(EEP_CLASS_START + (uint)(i * EEP_BITMASK_LENGTH), mNodeMasks[i].Get(), EEP_BITMASK_LENGTH);
            }

            byte[] emptyClassTable = new byte[EEP_MAX_CLASSES];
            // Zeroing the class table marks all 32 slots free, on the chip and in memory.
            this.mController.Memory.PutBuffer(EEPROM_START, emptyClassTable, EEP_MAX_CLASSES);
            storedClasses = emptyClassTable;
        }
    }
}
