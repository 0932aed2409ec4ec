using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class CommandClasses
    {
        /// <summary>
        /// A command class of the catalogue: its key, name, version and commands.
        /// </summary>
        public class CommandClass
        {
            private byte mKey;
            private string mName;
            private byte mVersion;
            private List<Command> mCommands = new List<Command>();

            /// <summary>
            /// Creates an empty command class.
            /// </summary>
            public CommandClass(byte key, string name, byte version)
            {
                mKey = key;
                mName = name;
                mVersion = version;
            }

            /// <summary>
            /// The class key sent as the first byte of an application command.
            /// </summary>
            public virtual byte Key
            {
                get { return mKey; }
            }

            /// <summary>
            /// The class name, COMMAND_CLASS_... without a version suffix.
            /// </summary>
            public virtual string Name
            {
                get { return mName; }
            }

            /// <summary>
            /// The class version.
            /// </summary>
            public virtual byte Version
            {
                get { return mVersion; }
            }

            /// <summary>
            /// The commands of the class in catalogue order.
            /// </summary>
            public virtual List<Command> Commands
            {
                get { return mCommands; }
            }

            /// <summary>
            /// Returns the command with the given key, or null.
            /// </summary>
            public Command FindCommandByKey(byte key)
            {
                return mCommands.Find(delegate(Command c) { return c.Key == key; });
            }

            /// <summary>
            /// Returns the command named like the given member, or null.
            /// </summary>
            public Command FindCommandByName(CommandTypes name)
            {
                string text = name.ToString();
                return mCommands.Find(delegate(Command c) { return c.Name == text; });
            }
        }
    }
}
