/*
 * Decodes a command payload by walking the command's parameter definitions in order with a running
 * byte position. For each definition, Length picks a byte count from its type, from an earlier
 * decoded size field, or from a following marker. The constructor copies that many bytes when they
 * fit. Length also reads the list being filled, so a size reference only works for parameters
 * already decoded.
 */
using System;
using System.Collections.Generic;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Splits the payload of an application command into one ParameterValue per parameter of
    /// the command, in order. A parameter past the end of the payload gets HasValidValue false.
    /// </summary>
    public class PayloadValues
    {
        /// <summary>
        /// Length reads this list for variant size fields, so while a parameter is being sized it
        /// holds exactly the parameters before it.
        /// </summary>
        private List<ParameterValue> mParametersValues = new List<ParameterValue>();

        /// <summary>
        /// Decodes the payload (the bytes after the class and command keys) of the given command.
        /// </summary>
        public PayloadValues(CommandClasses.CommandClass commandClass, CommandClasses.Command command, byte[] payload)
        {
            int position = 0;
            List<CommandClasses.Command.ParameterBase> parameters = command.Parameters;
            for (int i = 0; i < parameters.Count; i++)
            {
                CommandClasses.Command.ParameterBase definition = parameters[i];
                ParamTypes type = (ParamTypes)definition.TypeHashcode;
                // The next definition is passed so a variant can end at a marker; the last
                // parameter gets null.
                int length = Length(definition, i + 1 < parameters.Count ? parameters[i + 1] : null, payload, position);

                ParameterValue value = new ParameterValue();
                value.ParameterDefinition = definition;
                value.ParameterType = type;
                value.Text = definition.Name;
                value.Payload = payload;
                value.StartIndex = (byte)position;
                value.OrderNo = (byte)i;
                // A zero length, or one that runs past the payload, leaves the value without bytes
                // and does not advance position, so later parameters start at the same place.
                // Example: with 3 bytes and position 2, a WORD needs 2 + 2 > 3, so it is invalid
                // and position stays 2.
                if (length > 0 && position + length <= payload.Length)
                {
                    value.Value = new byte[length];
                    Array.Copy(payload, position, value.Value, 0, length);
                    value.ByteLength = (byte)length;
                    value.HasValidValue = true;
                    position += length;
                }
                mParametersValues.Add(value);
            }
        }

        /// <summary>
        /// The decoded parameters in command order.
        /// </summary>
        public List<ParameterValue> ParametersValues
        {
            get { return mParametersValues; }
        }

        private int Length(CommandClasses.Command.ParameterBase definition, CommandClasses.Command.ParameterBase next, byte[] payload, int position)
        {
            // Once the payload is used up, rest is 0, so open-ended types then get length 0 and an
            // invalid value.
            int rest = payload.Length - position;
            switch ((ParamTypes)definition.TypeHashcode)
            {
                case ParamTypes.WORD:
                    return 2;
                case ParamTypes.BIT_24:
                    return 3;
                case ParamTypes.DWORD:
                    return 4;
                case ParamTypes.ARRAY:
                    {
                        byte size = ((CommandClasses.Command.ParameterByte)definition).Size;
                        // A declared size of 0 means the array takes the rest of the payload.
                        return size == 0 ? rest : size;
                    }
                case ParamTypes.BITMASK:
                    {
                        byte size = ((CommandClasses.Command.ParameterBitmask)definition).Bitmask.Length;
                        return size == 0 ? rest : size;
                    }
                case ParamTypes.ENUM_ARRAY:
                    return rest;
                case ParamTypes.VARIANT:
                    {
                        CommandClasses.Command.VariantValue variant = ((CommandClasses.Command.ParameterVariant)definition).VariantValue;
                        // ParamOffset 0xFF means there is no size field; any other value indexes
                        // mParametersValues, so it must name an earlier parameter or the indexer
                        // throws.
                        if (variant.ParamOffset != 0xFF)
                        {
                            ParameterValue sizeValue = mParametersValues[variant.ParamOffset];
                            // Example: size byte 0x35 with SizeMask 0x07 and SizeOffset 0 gives 5
                            // bytes; an invalid size field gives 0.
                            return sizeValue.HasValidValue ? (sizeValue.Value[0] & variant.SizeMask) >> variant.SizeOffset : 0;
                        }
                        CommandClasses.Command.ParameterMarker marker = next as CommandClasses.Command.ParameterMarker;
                        if (marker != null && rest > 0)
                        {
                            // The length is the distance to the first marker value at or after
                            // position, so a marker right at position gives 0.
                            int end = Array.IndexOf(payload, marker.MarkerConstant.Value, position);
                            if (end >= 0)
                                return end - position;
                        }
                        return rest;
                    }
                default:
                    // Every other type takes exactly one byte.
                    return 1;
            }
        }
    }
}
