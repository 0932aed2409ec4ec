/*
 * Holds the raw bytes of one command parameter together with its definition object, and turns them
 * into display text. Callers fill in the bytes, validity flag, label, type and definition through
 * setters. HexValue and StringValue then render the bytes lazily and cache the result.
 * ToStringArray picks a layout by ParameterType; for the typed cases it casts ParameterDefinition
 * to the matching CommandClasses.Command parameter class to name enum values, bit fields, flags
 * and constants, and falls back to hex when nothing matches.
 */
using System.Collections.Generic;
using System.Text;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Fields keep their defaults until setters run: HasValidValue starts false, Value starts null
    /// and ByteLength starts at 0.
    /// </summary>
    public class ParameterValue
    {
        /// <summary>
        /// Typed as object, and ToStringArray casts it to the parameter class that matches
        /// ParameterType. The two must agree, or the cast throws InvalidCastException.
        /// </summary>
        private object mParameterDefinition;
        /// <summary>
        /// The whole command payload, read only by the MULTI_ARRAY case to fetch the descriptor
        /// byte at the definition's start index.
        /// </summary>
        private byte[] mPayload;
        private bool mHasValidValue;
        /// <summary>
        /// Caches for StringValue and HexValue, where null means not yet computed. Once set, no
        /// setter in this class clears them.
        /// </summary>
        private string mStringValue = null;
        private string mHexValue = null;
        private string mNumericValue;
        /// <summary>
        /// NumberValue and NumericValue are stored as given; nothing here derives them from Value
        /// or keeps them in step with it.
        /// </summary>
        private long mNumberValue;
        private byte[] mValue;
        private string mText = null;
        private byte mByteLength = 0;
        private ParamTypes mParameterType;
        private byte mStartIndex;
        private byte mOrderNo;


 
        public object ParameterDefinition
        {
            get
            {
                return mParameterDefinition;
            }
            set
            {
                mParameterDefinition = value;
            }
        }
        public byte[] Payload
        {
            get
            {
                return mPayload;
            }
            set
            {
                mPayload = value;
            }
        }
        public bool HasValidValue
        {
            get
            {
                return mHasValidValue;
            }
            set
            {
                mHasValidValue = value;
            }
        }
		/// <summary>
		/// Maps each byte straight to the char with the same code, 0 to 255, so the bytes 0x48 0x69
		/// become "Hi" and no text encoding is applied. The result is cached on first read, so
		/// later changes to Value or HasValidValue do not change it. When HasValidValue is true,
		/// Value must already be set.
		/// </summary>
		public string StringValue
        {
            get
            {
				if(mStringValue == null)
				{
					if (HasValidValue)
					{
						StringBuilder text = new StringBuilder();
						for (int i = 0; i < mValue.Length; i ++)
						{
							text.Append(char.ToString((char)mValue[i]));
						}
						mStringValue = text.ToString();
					}
					else 
					{
						// An invalid value reads as "N/A", and that text is cached too.
						mStringValue = "N/A";
					}
				}
				return mStringValue;
            }
        }
        /// <summary>
        /// Produces two uppercase hex digits per byte separated by single spaces, so { 0x01, 0xAB }
        /// gives "01 AB" and an empty array gives an empty string. It is cached the same way as
        /// StringValue.
        /// </summary>
        public string HexValue
        {
            get
            {
				if (mHexValue == null)
				{
					if (HasValidValue)
					{
						StringBuilder text = new StringBuilder();
						for (int i = 0; i < mValue.Length; i++)
						{
							// The space goes before every byte except the first, so there is no
							// leading or trailing separator.
							if (i != 0)
							{
								text.Append(" ");
							}
                            text.Append(mValue[i].ToString("X2"));
						}
						mHexValue = text.ToString();
					}
					else
					{
						mHexValue = "N/A";
					}
				}
				return mHexValue;
            }
        }
        public string NumericValue
        {
            get
            {
                return mNumericValue;
            }
            set
            {
                mNumericValue = value;
            }
        }
        public long NumberValue
        {
            get
            {
                return mNumberValue;
            }
            set
            {
                mNumberValue = value;
            }
        }
        public byte[] Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }
        public string Text
        {
            get
            {
				return mText;
            }
            set
            {
				mText = value;
            }
        }
        public byte ByteLength
        {
            get
            {
                return mByteLength;
            }
            set
            {
                mByteLength = value;
            }
        }
        public ParamTypes ParameterType
		{
			get
			{
				return mParameterType;
			}
			set
			{
				mParameterType = value;
			}
		}
        /// <summary>
        /// Never null unless a caller assigns null, because the backing field starts as an empty
        /// list.
        /// </summary>
        public List<ParameterValue> InnerParameterValues
		{
			get
			{
				return mInnerParameterValues;
			}
			set
			{
				mInnerParameterValues = value;
			}
		}
        public byte StartIndex
		{
			get
			{
				return mStartIndex;
			}
			set
			{
				mStartIndex = value;
			}
		}
        public byte OrderNo
		{
			get
			{
				return mOrderNo;
			}
			set
			{
				mOrderNo = value;
			}
		}

        /// <summary>
        /// Returns one or more display lines. An invalid value gives a single "label: N/A" line,
        /// and a ParameterType with no case here gives an empty list.
        /// </summary>
        public List<string> ToStringArray()
		{
			List<string> lines = new List<string>();

			if (HasValidValue)
			{
                switch (ParameterType)
                {
                    case ParamTypes.BYTE:
                        {
                            CommandClasses.Command.ParameterByte param = (CommandClasses.Command.ParameterByte)ParameterDefinition;
                            lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            break;
                        }
                    // Multi-byte numbers are shown as raw hex bytes in stored order and are not
                    // converted to a number.
                    case ParamTypes.WORD:
                    case ParamTypes.DWORD:
                    case ParamTypes.BIT_24:
                        {
                            lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            break;
                        }
                    case ParamTypes.ARRAY:
                        {
                            lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            break;
                        }
                    case ParamTypes.BITMASK:
                        {
                            lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            bool didAdd = false;
                            StringBuilder nodes = new StringBuilder();
                            nodes.Append("nodes: ");
                            // Bit j of byte i stands for node i*8 + j + 1, least significant bit
                            // first. For example { 0x05, 0x01 } sets bits 0 and 2 of byte 0 and
                            // bit 0 of byte 1, giving "nodes: 001, 003, 009". Masks longer than 32
                            // bytes push the sum past 255, and the byte cast wraps it.
                            for(int i = 0; i < this.Value.Length; i++)
                            {
                                byte maskByte = this.Value[i];
                                // Zero bytes are skipped whole because they contain no set bits.
                                if (maskByte != 0)
                                {
                                    byte bit = 1;
                                    for (int j = 0; j < 8; j++)
                                    {
                                        if ((bit & maskByte) != 0)
                                        {
                                            // didAdd puts the comma only between entries, so with
                                            // no set bits the line stays "nodes: ".
                                            if (didAdd)
                                            {
                                                nodes.Append(", ");
                                            }
                                            byte nodeId = (byte)(i * 8 + j + 1);
                                            nodes.Append(nodeId.ToString("000"));

                                            didAdd = true;
                                        }
                                        bit = (byte)(bit << 1);
                                    }
                                }
                            }
                            lines.Add(nodes.ToString());
                            break;
                        }
                    case ParamTypes.STRUCT_BYTE:
                        {
                            CommandClasses.Command.ParameterStructByte param = (CommandClasses.Command.ParameterStructByte)ParameterDefinition;
                            // A null or empty label falls back to "Bit Structure", for the summary
                            // line only.
                            string name = Text;
                            if (string.IsNullOrEmpty(name))
                            {
                                name = "Bit Structure";
                            }
                            lines.Add(string.Format("{0}: {1}", name, this.HexValue));
                            if (param.BitFields != null)
                            {
                                foreach (CommandClasses.Command.BitField field in param.BitFields)
                                {
                                    // Only Value[0] is decoded. Each field is masked, then shifted
                                    // down: 0x5A with mask 0x70 and shifter 4 gives 0x50 >> 4 = 5,
                                    // shown as "05".
                                    int value = (Value[0] & field.FieldMask) >> field.Shifter;
                                    string valueString = value.ToString("X2");
                                    lines.Add(string.Format("{0}: {1}", field.FieldName, valueString));
                                }
                            }
                            if (param.BitFlags != null)
                            {
                                foreach (CommandClasses.Command.BitFlag field in param.BitFlags)
                                {
                                    // A flag reads True when any bit of its mask is set in the
                                    // first byte.
                                    if ((Value[0] & field.FlagMask) != 0)
                                    {
                                        lines.Add(string.Format("{0}: {1}", field.FlagName, "True"));
                                    }
                                    else
                                    {
                                        lines.Add(string.Format("{0}: {1}", field.FlagName, "False"));
                                    }
                                }
                            }

                            if (param.FieldEnums != null)
                            {
                                foreach (CommandClasses.Command.FieldEnum field in param.FieldEnums)
                                {
                                    byte value = (byte)((Value[0] & field.FieldMask) >> field.Shifter);
                                    // The shifted field value indexes the name table directly, and
                                    // a null entry there falls back to the value in hex.
                                    if (field.Values[value] != null)
                                    {
                                        lines.Add(string.Format("{0}: {1}", field.FieldName, field.Values[value]));
                                    }
                                    else
                                    {
                                        lines.Add(string.Format("{0}: {1}", field.FieldName, value.ToString("X2")));
                                    }
                                }
                            }
                            break;
                        }
                    case ParamTypes.ENUM_ARRAY:
                        {
                            CommandClasses.Command.ParameterEnumArray param = (CommandClasses.Command.ParameterEnumArray)ParameterDefinition;
                            lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            // Each byte is matched against EnumValues on its own, giving one line
                            // per byte after the hex summary; the first matching key wins.
                            foreach(byte item in this.Value){
                                bool didMatch = false;
                                foreach(CommandClasses.Command.EnumValue enumValue in param.EnumValues){
                                    if (enumValue.Key == item)
                                    {
                                        didMatch = true;
                                        lines.Add(string.Format("{0}", enumValue.Name));
                                        break;
                                    }
                                }
                                if (!didMatch)
                                {
                                    lines.Add(string.Format("{0}", item.ToString("X2")));
                                }
                            }
                            break;
                        }
                    case ParamTypes.ENUM:
                        {
                            CommandClasses.Command.ParameterEnum param = (CommandClasses.Command.ParameterEnum)ParameterDefinition;
                            bool didMatch = false;
                            if (param.EnumValues != null)
                            {
                                foreach (CommandClasses.Command.EnumValue enumValue in param.EnumValues)
                                {
                                    // Only the first byte is compared. When no key matches, or
                                    // EnumValues is null, the whole value is printed in hex.
                                    if (enumValue.Key == Value[0])
                                    {
                                        didMatch = true;
                                        lines.Add(string.Format("{0}: {1}", this.Text, enumValue.Name));
                                        break;
                                    }
                                }
                            }
                            if (!didMatch)
                            {
                                lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            }
                            break;
                        }
                    case ParamTypes.MULTI_ARRAY:
                        {
                            CommandClasses.Command.ParameterMultiArray param = (CommandClasses.Command.ParameterMultiArray)ParameterDefinition;
                            // The descriptor byte is read from the full payload at the
                            // definition's ParamStart offset, so Payload must be set and long
                            // enough.
                            byte paramStartByte = this.Payload[param.ParamDescLoc.ParamStart];
                            bool didMatch = false;
                            if (param.BitFlags != null)
                            {
                                foreach (CommandClasses.Command.BitFlag flag in param.BitFlags)
                                {
                                    // Both conditions must hold: the flag mask equals the first
                                    // value byte, and the flag key equals the descriptor byte plus
                                    // one. For example, descriptor 2 and value 0x10 match a flag
                                    // with Key 3 and FlagMask 0x10.
                                    if (flag.FlagMask == Value[0] && flag.Key == paramStartByte + 1)
                                    {
                                        didMatch = true;
                                        lines.Add(string.Format("{0}: {1}", this.Text, flag.FlagName));
                                        break;
                                    }
                                }
                            }
                            if (!didMatch)
                            {
                                lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            }
                            break;
                        }
                    case ParamTypes.CONST:
                        {
                            CommandClasses.Command.ParameterConst param = (CommandClasses.Command.ParameterConst)ParameterDefinition;
                            bool didMatch = false;
                            if (param.ConstantValues != null)
                            {
                                foreach (CommandClasses.Command.ConstantValue constant in param.ConstantValues)
                                {
                                    // Constants are matched by exact equality of FlagMask with the
                                    // first byte, not by masking.
                                    if (constant.FlagMask == Value[0])
                                    {
                                        didMatch = true;
                                        lines.Add(string.Format("{0}: {1}", this.Text, constant.FlagName));
                                        break;
                                    }
                                }
                            }
                            if (!didMatch)
                            {
                                lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            }
                            break;
                        }
                    case ParamTypes.VARIANT:
                        {
                            lines.Add(string.Format("{0}: {1}", this.Text, this.HexValue));
                            break;
                        }
                    case ParamTypes.MARKER:
                        {
                            // Markers use a fixed label instead of Text.
                            lines.Add(string.Format("Marker: {0}", this.HexValue));
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
			}
			else
			{
                lines.Add(string.Format("{0}: {1}", this.Text, "N/A"));
			}

			return lines;
		}
		/// <summary>
		/// Initialized here so that InnerParameterValues returns an empty list, not null, on a new
		/// instance.
		/// </summary>
		private List<ParameterValue> mInnerParameterValues = new List<ParameterValue>();
	}
}
