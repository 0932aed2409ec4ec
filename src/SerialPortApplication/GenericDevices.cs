using System.Collections.Generic;
using System.Xml;

namespace Pridevex.ZWave.SerialPortApplication
{
    /// <summary>
    /// The generic and specific device types of the specification, loaded once from the data
    /// file of CommandClasses.
    /// </summary>
    public class GenericDevices
    {
        private static GenericDevices instance = new GenericDevices();

        private List<GenericDevice> mGenericDevices = new List<GenericDevice>();

        private GenericDevices()
        {
            foreach (XmlElement element in CommandClasses.LoadDocument().DocumentElement.GetElementsByTagName("gen_dev"))
            {
                GenericDevice device = new GenericDevice(CommandClasses.ReadByte(element, "key"), element.GetAttribute("name"), element.GetAttribute("help"));
                foreach (XmlElement specific in element.GetElementsByTagName("spec_dev"))
                {
                    device.SpecificDevices.Add(new DeviceType(CommandClasses.ReadByte(specific, "key"), specific.GetAttribute("name"), specific.GetAttribute("help")));
                }
                mGenericDevices.Add(device);
            }
        }

        /// <summary>
        /// The shared list of device types.
        /// </summary>
        public static GenericDevices Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Returns the generic device type with the given key, or null.
        /// </summary>
        public static GenericDevice FindByKey(byte key)
        {
            return instance.mGenericDevices.Find(delegate(GenericDevice d) { return d.Key == key; });
        }

        /// <summary>
        /// The static controller generic type.
        /// </summary>
        public GenericDevice GENERIC_TYPE_STATIC_CONTROLLER
        {
            get { return FindByName("GENERIC_TYPE_STATIC_CONTROLLER"); }
        }

        /// <summary>
        /// The portable controller generic type.
        /// </summary>
        public GenericDevice GENERIC_TYPE_GENERIC_CONTROLLER
        {
            get { return FindByName("GENERIC_TYPE_GENERIC_CONTROLLER"); }
        }

        private GenericDevice FindByName(string name)
        {
            return mGenericDevices.Find(delegate(GenericDevice d) { return d.Name == name; });
        }

        /// <summary>
        /// The specific device types of the controllers.
        /// </summary>
        public enum SpecificDeviceTypes
        {
            SPECIFIC_TYPE_PORTABLE_REMOTE_CONTROLLER,
            SPECIFIC_TYPE_PORTABLE_SCENE_CONTROLLER,
            SPECIFIC_TYPE_PORTABLE_INSTALLER_TOOL,
            SPECIFIC_TYPE_PC_CONTROLLER,
            SPECIFIC_TYPE_SCENE_CONTROLLER,
            SPECIFIC_TYPE_STATIC_INSTALLER_TOOL,
        }

        /// <summary>
        /// A device type: its key, name and description.
        /// </summary>
        public class DeviceType
        {
            private byte mKey;
            private string mName;
            private string mHelp;

            /// <summary>
            /// Creates a device type.
            /// </summary>
            public DeviceType(byte key, string name, string help)
            {
                mKey = key;
                mName = name;
                mHelp = help;
            }

            /// <summary>
            /// The type byte of the node information.
            /// </summary>
            public byte Key
            {
                get { return mKey; }
            }

            /// <summary>
            /// The GENERIC_TYPE_... or SPECIFIC_TYPE_... name.
            /// </summary>
            public string Name
            {
                get { return mName; }
            }

            /// <summary>
            /// A readable description.
            /// </summary>
            public string Help
            {
                get { return mHelp; }
            }
        }

        /// <summary>
        /// A generic device type and its specific types.
        /// </summary>
        public class GenericDevice : DeviceType
        {
            private List<DeviceType> mSpecificDevices = new List<DeviceType>();

            /// <summary>
            /// Creates a generic device type without specific types.
            /// </summary>
            public GenericDevice(byte key, string name, string help)
                : base(key, name, help)
            {
            }

            /// <summary>
            /// The specific types of this generic type.
            /// </summary>
            public List<DeviceType> SpecificDevices
            {
                get { return mSpecificDevices; }
            }

            /// <summary>
            /// Returns the specific type named like the given member, or null.
            /// </summary>
            public DeviceType FindSpecificByName(SpecificDeviceTypes type)
            {
                string name = type.ToString();
                return mSpecificDevices.Find(delegate(DeviceType d) { return d.Name == name; });
            }
        }
    }
}
