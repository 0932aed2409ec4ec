namespace Pridevex.ZWave
{
    /// <summary>
    /// Values start at 1, so the default value 0 matches no member and means the type is unset.
    /// Numbers do not follow width: WORD is 2, DWORD is 3 and BIT_24 is 4. VARIANT_GROUP chunks
    /// belong inside a VARIANT parameter, and MARKER holds no data of its own.
    /// </summary>
    public enum ParamTypes
    {
        /// <summary>
        /// Parameter holding an 8 bit value.
        /// </summary>
        BYTE = 1,

        /// <summary>
        /// Parameter holding a 16 bit value.
        /// </summary>
        WORD = 2,

        /// <summary>
        /// Parameter holding a 32 bit value.
        /// </summary>
        DWORD = 3,

        /// <summary>
        /// Parameter holding a 24 bit value.
        /// </summary>
        BIT_24 = 4,

        /// <summary>
        /// Parameter holding an array of up to 255 elements, with each element holding an 8 bit value.
        /// </summary>
        ARRAY = 5,

        /// <summary>
        /// Parameter holding a bitmask.
        /// </summary>
        BITMASK = 6,

        /// <summary>
        /// Parameter holding a combined structure split into up to 2 sub-parameters of 8 bit values.
        /// </summary>
        STRUCT_BYTE = 7,

        /// <summary>
        /// Parameter holding a list of unknown uniquie 8 bit values.
        /// </summary>
        ENUM = 8,

        /// <summary>
        /// Parameter holding a list of unique 8 bit values arranged in read-only array of defined element length.
        /// </summary>
        ENUM_ARRAY = 9,

        /// <summary>
        /// Parameter holding an array of defined element length
        /// </summary>
        MULTI_ARRAY = 10,

        /// <summary>
        /// Parameter holding read-only magic value.
        /// </summary>
        CONST = 11,

        /// <summary>
        /// Tagged variant parameter. Variant groups only.
        /// </summary>
        VARIANT = 12,

        /// <summary>
        /// Separate variant chunk within the variant parameter. Variant groups only.
        /// </summary>
        VARIANT_GROUP = 13,

        /// <summary>
        /// Marks a point in the data structure.
        /// </summary>
        MARKER = 14,
    }
}
