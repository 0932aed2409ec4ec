using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class CommandClasses
    {
        /// <summary>
        /// A command of a command class: its key, name and the parameters of its payload in order.
        /// </summary>
        public partial class Command
        {
            private byte mKey;
            private string mName;
            private List<ParameterBase> mParameters = new List<ParameterBase>();

            /// <summary>
            /// Creates a command without parameters.
            /// </summary>
            public Command(byte key, string name)
            {
                mKey = key;
                mName = name;
            }

            /// <summary>
            /// The command key sent as the second byte of an application command.
            /// </summary>
            public virtual byte Key
            {
                get { return mKey; }
            }

            /// <summary>
            /// The command name, as in CommandClasses.CommandTypes.
            /// </summary>
            public virtual string Name
            {
                get { return mName; }
            }

            /// <summary>
            /// The parameters of the payload in order.
            /// </summary>
            public virtual List<ParameterBase> Parameters
            {
                get { return mParameters; }
            }

            /// <summary>
            /// A parameter of a command. TypeHashcode is the ParamTypes value of Type.
            /// </summary>
            public class ParameterBase
            {
                private byte mKey;
                private string mName;
                private string mType;
                private byte mTypeHashcode;
                private string mComment;

                /// <summary>
                /// Creates a parameter description.
                /// </summary>
                public ParameterBase(byte key, string name, string type, byte typeHashcode, string comment)
                {
                    mKey = key;
                    mName = name;
                    mType = type;
                    mTypeHashcode = typeHashcode;
                    mComment = comment;
                }

                /// <summary>
                /// The position of the parameter in its command.
                /// </summary>
                public virtual byte Key
                {
                    get { return mKey; }
                }

                /// <summary>
                /// The parameter name.
                /// </summary>
                public virtual string Name
                {
                    get { return mName; }
                }

                /// <summary>
                /// The type name, a ParamTypes member name.
                /// </summary>
                public virtual string Type
                {
                    get { return mType; }
                }

                /// <summary>
                /// The ParamTypes value of the type.
                /// </summary>
                public virtual byte TypeHashcode
                {
                    get { return mTypeHashcode; }
                }

                /// <summary>
                /// A free comment.
                /// </summary>
                public virtual string Comment
                {
                    get { return mComment; }
                }
            }

            /// <summary>
            /// A run of bytes: one for BYTE, two for WORD, three for BIT_24, four for DWORD, and
            /// Size bytes for ARRAY.
            /// </summary>
            public class ParameterByte : ParameterBase
            {
                private byte mSize;

                /// <summary>
                /// Creates a byte run parameter.
                /// </summary>
                public ParameterByte(byte key, string name, string type, byte typeHashcode, string comment, byte size) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mSize = size;
                }

                /// <summary>
                /// The length of an ARRAY; 0 for the rest of the payload.
                /// </summary>
                public virtual byte Size
                {
                    get { return mSize; }
                }
            }

            public partial class ParameterBitmask
            {
                private Bitmask mBitmask;
            }

            /// <summary>
            /// The size of a bitmask parameter.
            /// </summary>
            public class Bitmask
            {
                private byte mLength;

                /// <summary>
                /// Creates a bitmask of the given length; 0 for the rest of the payload.
                /// </summary>
                public Bitmask(byte length)
                {
                    mLength = length;
                }

                /// <summary>
                /// The number of bytes; 0 for the rest of the payload.
                /// </summary>
                public virtual byte Length
                {
                    get { return mLength; }
                }
            }

            /// <summary>
            /// A numeric field of a structured byte: (value &amp; FieldMask) &gt;&gt; Shifter.
            /// </summary>
            public class BitField
            {
                private string mFieldName;
                private byte mFieldMask;
                private byte mShifter;

                /// <summary>
                /// Creates a bit field.
                /// </summary>
                public BitField(string fieldName, byte fieldMask, byte shifter)
                {
                    mFieldName = fieldName;
                    mFieldMask = fieldMask;
                    mShifter = shifter;
                }

                /// <summary>
                /// The field name.
                /// </summary>
                public virtual string FieldName
                {
                    get { return mFieldName; }
                }

                /// <summary>
                /// The bits of the field.
                /// </summary>
                public virtual byte FieldMask
                {
                    get { return mFieldMask; }
                }

                /// <summary>
                /// The shift that brings the field down to bit 0.
                /// </summary>
                public virtual byte Shifter
                {
                    get { return mShifter; }
                }
            }

            /// <summary>
            /// A named flag: a single bit of a structured byte, or, in a MULTI_ARRAY, the name of
            /// the value FlagMask when the selector byte is Key - 1.
            /// </summary>
            public class BitFlag
            {
                private byte mKey;
                private string mFlagName;
                private byte mFlagMask;

                /// <summary>
                /// Creates a flag.
                /// </summary>
                public BitFlag(byte key, string flagName, byte flagMask)
                {
                    mKey = key;
                    mFlagName = flagName;
                    mFlagMask = flagMask;
                }

                /// <summary>
                /// The selector value plus one (MULTI_ARRAY only).
                /// </summary>
                public virtual byte Key
                {
                    get { return mKey; }
                }

                /// <summary>
                /// The flag name.
                /// </summary>
                public virtual string FlagName
                {
                    get { return mFlagName; }
                }

                /// <summary>
                /// The bit of the flag, or the value it names.
                /// </summary>
                public virtual byte FlagMask
                {
                    get { return mFlagMask; }
                }
            }

            /// <summary>
            /// An enumerated field of a structured byte. Values is indexed by the field value and
            /// holds null where a value has no name.
            /// </summary>
            public class FieldEnum
            {
                private string mFieldName;
                private byte mFieldMask;
                private byte mShifter;
                private string[] mValues;

                /// <summary>
                /// Creates an enumerated field.
                /// </summary>
                public FieldEnum(string fieldName, byte fieldMask, byte shifter, string[] values)
                {
                    mFieldName = fieldName;
                    mFieldMask = fieldMask;
                    mShifter = shifter;
                    mValues = values;
                }

                /// <summary>
                /// The field name.
                /// </summary>
                public virtual string FieldName
                {
                    get { return mFieldName; }
                }

                /// <summary>
                /// The bits of the field.
                /// </summary>
                public virtual byte FieldMask
                {
                    get { return mFieldMask; }
                }

                /// <summary>
                /// The shift that brings the field down to bit 0.
                /// </summary>
                public virtual byte Shifter
                {
                    get { return mShifter; }
                }

                /// <summary>
                /// The value names, one for every value the mask allows.
                /// </summary>
                public virtual string[] Values
                {
                    get { return mValues; }
                }
            }

            /// <summary>
            /// A named value of an ENUM or ENUM_ARRAY parameter.
            /// </summary>
            public class EnumValue
            {
                private byte mKey;
                private string mName;

                /// <summary>
                /// Creates a named value.
                /// </summary>
                public EnumValue(byte key, string name)
                {
                    mKey = key;
                    mName = name;
                }

                /// <summary>
                /// The value.
                /// </summary>
                public virtual byte Key
                {
                    get { return mKey; }
                }

                /// <summary>
                /// The name of the value.
                /// </summary>
                public virtual string Name
                {
                    get { return mName; }
                }
            }

            /// <summary>
            /// Where the selector byte of a MULTI_ARRAY parameter stands in the payload.
            /// </summary>
            public class ParamDescLoc
            {
                private byte mParamStart;

                /// <summary>
                /// Creates a location.
                /// </summary>
                public ParamDescLoc(byte paramStart)
                {
                    mParamStart = paramStart;
                }

                /// <summary>
                /// The payload index of the selector byte.
                /// </summary>
                public virtual byte ParamStart
                {
                    get { return mParamStart; }
                }
            }

            /// <summary>
            /// The byte that marks a point in a payload.
            /// </summary>
            public class MarkerConstant
            {
                private byte mValue;

                /// <summary>
                /// Creates a marker.
                /// </summary>
                public MarkerConstant(byte value)
                {
                    mValue = value;
                }

                /// <summary>
                /// The marker byte.
                /// </summary>
                public virtual byte Value
                {
                    get { return mValue; }
                }
            }

            /// <summary>
            /// A named value of a CONST parameter.
            /// </summary>
            public class ConstantValue
            {
                private string mFlagName;
                private byte mFlagMask;

                /// <summary>
                /// Creates a named constant.
                /// </summary>
                public ConstantValue(string flagName, byte flagMask)
                {
                    mFlagName = flagName;
                    mFlagMask = flagMask;
                }

                /// <summary>
                /// The name of the constant.
                /// </summary>
                public virtual string FlagName
                {
                    get { return mFlagName; }
                }

                /// <summary>
                /// The constant.
                /// </summary>
                public virtual byte FlagMask
                {
                    get { return mFlagMask; }
                }
            }

            /// <summary>
            /// The size of a VARIANT parameter: (first byte of parameter ParamOffset &amp; SizeMask)
            /// &gt;&gt; SizeOffset bytes, or the rest of the payload when ParamOffset is 0xFF (up to
            /// a marker that follows it).
            /// </summary>
            public class VariantValue
            {
                private byte mParamOffset;
                private byte mSizeMask;
                private byte mSizeOffset;

                /// <summary>
                /// Creates a variant size description.
                /// </summary>
                public VariantValue(byte paramOffset, byte sizeMask, byte sizeOffset)
                {
                    mParamOffset = paramOffset;
                    mSizeMask = sizeMask;
                    mSizeOffset = sizeOffset;
                }

                /// <summary>
                /// The index of the parameter that holds the size, 0xFF for the rest of the
                /// payload.
                /// </summary>
                public virtual byte ParamOffset
                {
                    get { return mParamOffset; }
                }

                /// <summary>
                /// The bits of the size.
                /// </summary>
                public virtual byte SizeMask
                {
                    get { return mSizeMask; }
                }

                /// <summary>
                /// The shift that brings the size down to bit 0.
                /// </summary>
                public virtual byte SizeOffset
                {
                    get { return mSizeOffset; }
                }
            }
        }
    }
}
