/*
 * Builds one static catalogue of command classes from the embedded XML resource, the first time
 * the class is used. Each cmd_class element becomes a CommandClass, its cmd elements become
 * Commands, and ReadParameter turns each param element into a typed parameter description. Each
 * class is also stored by reflection in a private instance field named after it, so every entry in
 * the data file needs a matching field. FindByName searches the loaded list by enum member name.
 * ReadByte parses all numeric attributes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Pridevex.ZWave
{
    public partial class CommandClasses
    {
        /// <summary>
        /// The catalogue, loaded once from the embedded data file.
        /// </summary>
        private static CommandClasses instance = new CommandClasses();

        /// <summary>
        /// Holds every loaded class in file order, versioned ones included, because they share one
        /// unsuffixed name.
        /// </summary>
        private List<CommandClass> mCommandClasses = new List<CommandClass>();

        /// <summary>
        /// Loads every command class of the data file and fills its slot: the class name, with
        /// _V and the version appended above version 1.
        /// </summary>
        private CommandClasses()
        {
            // GetElementsByTagName finds all descendants, so the cmd and param searches below only
            // see elements inside the current class or command.
            foreach (XmlElement element in LoadDocument().DocumentElement.GetElementsByTagName("cmd_class"))
            {
                CommandClass commandClass = new CommandClass(ReadByte(element, "key"), element.GetAttribute("name"), ReadByte(element, "version"));
                foreach (XmlElement cmdElement in element.GetElementsByTagName("cmd"))
                {
                    Command command = new Command(ReadByte(cmdElement, "key"), cmdElement.GetAttribute("name"));
                    foreach (XmlElement paramElement in cmdElement.GetElementsByTagName("param"))
                    {
                        command.Parameters.Add(ReadParameter(paramElement));
                    }
                    commandClass.Commands.Add(command);
                }
                mCommandClasses.Add(commandClass);

                // Example: COMMAND_CLASS_BASIC at version 2 becomes mCOMMAND_CLASS_BASIC_V2. At
                // version 1, or 0 when the attribute is missing, it becomes mCOMMAND_CLASS_BASIC.
                string slot = "m" + commandClass.Name + (commandClass.Version > 1 ? "_V" + commandClass.Version : "");
                // GetField returns null when no private instance field has that name, and the
                // SetValue call then throws, which stops the whole catalogue from loading.
                typeof(CommandClasses).GetField(slot, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, commandClass);
            }
        }

        /// <summary>
        /// Returns the unversioned command class of the given key, or null for an unknown key.
        /// </summary>
        public static CommandClass FindByName(Types type)
        {
            // The Types member name must be spelled exactly like the name attribute.
            string name = type.ToString();
            // Returns the first match in file order, so the lowest-placed version wins. Returns
            // null when no class matches.
            return instance.mCommandClasses.Find(delegate(CommandClass c) { return c.Name == name; });
        }

        /// <summary>
        /// Reads the embedded data file that the catalogue and the device types come from.
        /// </summary>
        public static XmlDocument LoadDocument()
        {
            XmlDocument document = new XmlDocument();
            // GetManifestResourceStream returns null when no resource has exactly this name.
            using (System.IO.Stream stream = typeof(CommandClasses).Assembly.GetManifestResourceStream("ZWaveCommandClasses.xml"))
            {
                document.Load(stream);
            }
            return document;
        }

        /// <summary>
        /// Reads a byte attribute written as 0x.. or in decimal; 0 when it is missing.
        /// </summary>
        public static byte ReadByte(XmlElement element, string attribute)
        {
            string text = element.GetAttribute(attribute);
            // GetAttribute returns an empty string for a missing attribute, so the result is 0.
            if (text.Length == 0)
                return 0;
            // Only a lowercase 0x prefix is read as hex: "0x1F" gives 31. "256" or an unprefixed
            // "1F" throws.
            if (text.StartsWith("0x"))
                return byte.Parse(text.Substring(2), NumberStyles.HexNumber);
            return byte.Parse(text);
        }

        private static Command.ParameterBase ReadParameter(XmlElement element)
        {
            byte key = ReadByte(element, "key");
            string name = element.GetAttribute("name");
            string type = element.GetAttribute("type");
            // Enum.Parse is case-sensitive and throws for a type name that is not a ParamTypes
            // member, including a missing type.
            ParamTypes paramType = (ParamTypes)Enum.Parse(typeof(ParamTypes), type);
            // The numeric ParamTypes value is used as TypeHashcode. Every parameter is built with
            // a null comment.
            byte hash = (byte)paramType;
            switch (paramType)
            {
                case ParamTypes.BITMASK:
                    return new Command.ParameterBitmask(key, name, type, hash, null, new Command.Bitmask(ReadByte(element, "length")));
                case ParamTypes.STRUCT_BYTE:
                    {
                        List<Command.BitField> fields = new List<Command.BitField>();
                        List<Command.BitFlag> flags = new List<Command.BitFlag>();
                        List<Command.FieldEnum> enums = new List<Command.FieldEnum>();
                        // Every child must be an element, since a comment or text node fails the
                        // cast to XmlElement.
                        foreach (XmlElement child in element.ChildNodes)
                        {
                            byte mask = ReadByte(child, "mask");
                            byte shift = ReadByte(child, "shift");
                            // Children named bitfield or bitflag are handled here. Any other child
                            // name is read as an enumerated field.
                            if (child.Name == "bitfield")
                                fields.Add(new Command.BitField(child.GetAttribute("name"), mask, shift));
                            else if (child.Name == "bitflag")
                                flags.Add(new Command.BitFlag(0, child.GetAttribute("name"), mask));
                            else
                            {
                                // One slot for each value the field can take: mask 0x70 with shift
                                // 4 gives 7 + 1 = 8 slots. A key beyond that throws, and unnamed
                                // slots stay null.
                                string[] values = new string[(mask >> shift) + 1];
                                foreach (XmlElement value in child.ChildNodes)
                                    values[ReadByte(value, "key")] = value.GetAttribute("name");
                                enums.Add(new Command.FieldEnum(child.GetAttribute("name"), mask, shift, values));
                            }
                        }
                        return new Command.ParameterStructByte(key, name, type, hash, null, fields, flags, enums);
                    }
                case ParamTypes.ENUM:
                case ParamTypes.ENUM_ARRAY:
                    {
                        List<Command.EnumValue> values = new List<Command.EnumValue>();
                        foreach (XmlElement child in element.ChildNodes)
                            values.Add(new Command.EnumValue(ReadByte(child, "key"), child.GetAttribute("name")));
                        // ENUM and ENUM_ARRAY read the same child list and differ only in the
                        // wrapper class.
                        if (paramType == ParamTypes.ENUM)
                            return new Command.ParameterEnum(key, name, type, hash, null, values);
                        return new Command.ParameterEnumArray(key, name, type, hash, null, values);
                    }
                case ParamTypes.MULTI_ARRAY:
                    {
                        List<Command.BitFlag> flags = new List<Command.BitFlag>();
                        foreach (XmlElement child in element.ChildNodes)
                            flags.Add(new Command.BitFlag(ReadByte(child, "key"), child.GetAttribute("name"), ReadByte(child, "mask")));
                        // paramstart gives the payload index of the selector byte.
                        return new Command.ParameterMultiArray(key, name, type, hash, null, new Command.ParamDescLoc(ReadByte(element, "paramstart")), flags);
                    }
                case ParamTypes.CONST:
                    {
                        List<Command.ConstantValue> values = new List<Command.ConstantValue>();
                        foreach (XmlElement child in element.ChildNodes)
                            values.Add(new Command.ConstantValue(child.GetAttribute("name"), ReadByte(child, "mask")));
                        return new Command.ParameterConst(key, name, type, hash, null, values);
                    }
                case ParamTypes.VARIANT:
                    // The size comes from the parameter at paramoffs, masked by sizemask and
                    // shifted down by sizeoffs.
                    return new Command.ParameterVariant(key, name, type, hash, null,
                        new Command.VariantValue(ReadByte(element, "paramoffs"), ReadByte(element, "sizemask"), ReadByte(element, "sizeoffs")));
                case ParamTypes.MARKER:
                    return new Command.ParameterMarker(key, name, type, hash, null, new Command.MarkerConstant(ReadByte(element, "value")));
                default:
                    // All other types become a byte run. A missing length reads as 0, which an
                    // ARRAY treats as the rest of the payload.
                    return new Command.ParameterByte(key, name, type, hash, null, ReadByte(element, "length"));
            }
        }
    }
}
