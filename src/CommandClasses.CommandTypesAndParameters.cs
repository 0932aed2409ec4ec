/*
 * Defines the catalogue of command identifiers as an enum, plus a family of parameter descriptor
 * classes. Each parameter class passes the five shared constructor values (key, name, type, type
 * hashcode, comment) to ParameterBase and keeps one or more extra descriptors of its own, which it
 * exposes through read-only virtual properties. VariantGroup is separate from that hierarchy. It
 * bundles a list of ParameterBase objects with a name, several byte-sized settings and a comment.
 * None of these types do any computation, validation or copying: values come in through the
 * constructor and are returned unchanged by the getters. The objects share no state, and the only
 * order they need is that the constructor runs before a property is read.
 */
using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class CommandClasses
    {
        /// <summary>
        /// No member has an explicit value, so each one takes its position in the list, counting
        /// from zero. ALARM_GET is 0, ALARM_REPORT is 1 and BASIC_SET is 37. Inserting, removing or
        /// reordering a member therefore changes the number of every member after it, which matters
        /// wherever these values are stored or cast to integers. Casting an integer outside the
        /// declared range does not throw; it produces an unnamed enum value. The members are
        /// grouped by prefix rather than sorted alphabetically across the whole list.
        /// </summary>
        public enum CommandTypes
        {
            /// <summary>
            /// As the first member, this has the underlying value 0.
            /// </summary>
            ALARM_GET,
            ALARM_REPORT,
            APPLICATION_BUSY,
            APPLICATION_REJECTED_REQUEST,
            COMMAND_CONFIGURATION_GET,
            COMMAND_CONFIGURATION_REPORT,
            COMMAND_CONFIGURATION_SET,
            COMMAND_RECORDS_SUPPORTED_GET,
            COMMAND_RECORDS_SUPPORTED_REPORT,
            ASSOCIATION_GET,
            ASSOCIATION_GROUPINGS_GET,
            ASSOCIATION_GROUPINGS_REPORT,
            ASSOCIATION_REMOVE,
            ASSOCIATION_REPORT,
            ASSOCIATION_SET,
            ASSOCIATION_SPECIFIC_GROUP_GET,
            ASSOCIATION_SPECIFIC_GROUP_REPORT,
            AV_CONTENT_BROWSE_MD_BY_LETTER_GET,
            AV_CONTENT_BROWSE_MD_BY_LETTER_REPORT,
            AV_CONTENT_BROWSE_MD_CHILD_COUNT_GET,
            AV_CONTENT_BROWSE_MD_CHILD_COUNT_REPORT,
            AV_CONTENT_BROWSE_MD_GET,
            AV_CONTENT_BROWSE_MD_REPORT,
            AV_MATCH_ITEM_TO_RENDERER_MD_GET,
            AV_MATCH_ITEM_TO_RENDERER_MD_REPORT,
            AV_CONTENT_SEARCH_MD_GET,
            AV_CONTENT_SEARCH_MD_REPORT,
            AV_RENDERER_STATUS_GET,
            AV_RENDERER_STATUS_REPORT,
            AV_TAGGING_MD_GET,
            AV_TAGGING_MD_REPORT,
            BASIC_TARIFF_INFO_GET,
            BASIC_TARIFF_INFO_REPORT,
            BASIC_WINDOW_COVERING_START_LEVEL_CHANGE,
            BASIC_WINDOW_COVERING_STOP_LEVEL_CHANGE,
            BASIC_GET,
            BASIC_REPORT,
            BASIC_SET,
            BATTERY_GET,
            BATTERY_REPORT,
            CHIMNEY_FAN_ALARM_LOG_GET,
            CHIMNEY_FAN_ALARM_LOG_REPORT,
            CHIMNEY_FAN_ALARM_LOG_SET,
            CHIMNEY_FAN_ALARM_STATUS_GET,
            CHIMNEY_FAN_ALARM_STATUS_REPORT,
            CHIMNEY_FAN_ALARM_STATUS_SET,
            CHIMNEY_FAN_ALARM_TEMP_GET,
            CHIMNEY_FAN_ALARM_TEMP_REPORT,
            CHIMNEY_FAN_ALARM_TEMP_SET,
            CHIMNEY_FAN_BOOST_TIME_GET,
            CHIMNEY_FAN_BOOST_TIME_REPORT,
            CHIMNEY_FAN_BOOST_TIME_SET,
            CHIMNEY_FAN_DEFAULT_SET,
            CHIMNEY_FAN_MIN_SPEED_GET,
            CHIMNEY_FAN_MIN_SPEED_REPORT,
            CHIMNEY_FAN_MIN_SPEED_SET,
            CHIMNEY_FAN_MODE_GET,
            CHIMNEY_FAN_MODE_REPORT,
            CHIMNEY_FAN_MODE_SET,
            CHIMNEY_FAN_SETUP_GET,
            CHIMNEY_FAN_SETUP_REPORT,
            CHIMNEY_FAN_SETUP_SET,
            CHIMNEY_FAN_SPEED_GET,
            CHIMNEY_FAN_SPEED_REPORT,
            CHIMNEY_FAN_SPEED_SET,
            CHIMNEY_FAN_START_TEMP_GET,
            CHIMNEY_FAN_START_TEMP_REPORT,
            CHIMNEY_FAN_START_TEMP_SET,
            CHIMNEY_FAN_STATE_GET,
            CHIMNEY_FAN_STATE_REPORT,
            CHIMNEY_FAN_STATE_SET,
            CHIMNEY_FAN_STATUS_GET,
            CHIMNEY_FAN_STATUS_REPORT,
            CHIMNEY_FAN_STOP_TEMP_GET,
            CHIMNEY_FAN_STOP_TEMP_REPORT,
            CHIMNEY_FAN_STOP_TEMP_SET,
            CHIMNEY_FAN_STOP_TIME_GET,
            CHIMNEY_FAN_STOP_TIME_REPORT,
            CHIMNEY_FAN_STOP_TIME_SET,
            SCHEDULE_CHANGED_GET,
            SCHEDULE_CHANGED_REPORT,
            SCHEDULE_GET,
            SCHEDULE_OVERRIDE_GET,
            SCHEDULE_OVERRIDE_REPORT,
            SCHEDULE_OVERRIDE_SET,
            SCHEDULE_REPORT,
            SCHEDULE_SET,
            CLOCK_GET,
            CLOCK_REPORT,
            CLOCK_SET,
            CONFIGURATION_GET,
            CONFIGURATION_REPORT,
            CONFIGURATION_SET,
            CONFIGURATION_BULK_GET,
            CONFIGURATION_BULK_REPORT,
            CONFIGURATION_BULK_SET,
            CTRL_REPLICATION_TRANSFER_GROUP,
            CTRL_REPLICATION_TRANSFER_GROUP_NAME,
            CTRL_REPLICATION_TRANSFER_SCENE,
            CTRL_REPLICATION_TRANSFER_SCENE_NAME,
            DOOR_LOCK_CONFIGURATION_GET,
            DOOR_LOCK_CONFIGURATION_REPORT,
            DOOR_LOCK_CONFIGURATION_SET,
            DOOR_LOCK_OPERATION_GET,
            DOOR_LOCK_OPERATION_REPORT,
            DOOR_LOCK_OPERATION_SET,
            ENERGY_PRODUCTION_GET,
            ENERGY_PRODUCTION_REPORT,
            FIRMWARE_MD_GET,
            FIRMWARE_MD_REPORT,
            FIRMWARE_UPDATE_MD_GET,
            FIRMWARE_UPDATE_MD_REPORT,
            FIRMWARE_UPDATE_MD_REQUEST_GET,
            FIRMWARE_UPDATE_MD_REQUEST_REPORT,
            FIRMWARE_UPDATE_MD_STATUS_REPORT,
            GEOGRAPHIC_LOCATION_GET,
            GEOGRAPHIC_LOCATION_REPORT,
            GEOGRAPHIC_LOCATION_SET,
            GROUPING_NAME_GET,
            GROUPING_NAME_REPORT,
            GROUPING_NAME_SET,
            HAIL,
            INDICATOR_GET,
            INDICATOR_REPORT,
            INDICATOR_SET,
            IP_CONFIGURATION_GET,
            IP_CONFIGURATION_RELEASE,
            IP_CONFIGURATION_RENEW,
            IP_CONFIGURATION_REPORT,
            IP_CONFIGURATION_SET,
            LANGUAGE_GET,
            LANGUAGE_REPORT,
            LANGUAGE_SET,
            LOCK_GET,
            LOCK_REPORT,
            LOCK_SET,
            MANUFACTURER_SPECIFIC_GET,
            MANUFACTURER_SPECIFIC_REPORT,
            METER_PULSE_GET,
            METER_PULSE_REPORT,
            METER_GET,
            METER_REPORT,
            MOVE_TO_POSITION_GET,
            MOVE_TO_POSITION_REPORT,
            MOVE_TO_POSITION_SET,
            MULTI_CHANNEL_ASSOCIATION_GET,
            MULTI_CHANNEL_ASSOCIATION_GROUPINGS_GET,
            MULTI_CHANNEL_ASSOCIATION_GROUPINGS_REPORT,
            MULTI_CHANNEL_ASSOCIATION_REMOVE,
            MULTI_CHANNEL_ASSOCIATION_REPORT,
            MULTI_CHANNEL_ASSOCIATION_SET,
            MULTI_CHANNEL_CAPABILITY_GET,
            MULTI_CHANNEL_CAPABILITY_REPORT,
            MULTI_CHANNEL_CMD_ENCAP,
            MULTI_CHANNEL_END_POINT_FIND,
            MULTI_CHANNEL_END_POINT_FIND_REPORT,
            MULTI_CHANNEL_END_POINT_GET,
            MULTI_CHANNEL_END_POINT_REPORT,
            MULTI_INSTANCE_CMD_ENCAP,
            MULTI_INSTANCE_GET,
            MULTI_INSTANCE_REPORT,
            MULTI_CMD_ENCAP,
            MULTI_INSTANCE_ASSOCIATION_GET,
            MULTI_INSTANCE_ASSOCIATION_GROUPINGS_GET,
            MULTI_INSTANCE_ASSOCIATION_GROUPINGS_REPORT,
            MULTI_INSTANCE_ASSOCIATION_REMOVE,
            MULTI_INSTANCE_ASSOCIATION_REPORT,
            MULTI_INSTANCE_ASSOCIATION_SET,
            NODE_NAMING_NODE_LOCATION_REPORT,
            NODE_NAMING_NODE_LOCATION_SET,
            NODE_NAMING_NODE_LOCATION_GET,
            NODE_NAMING_NODE_NAME_GET,
            NODE_NAMING_NODE_NAME_REPORT,
            NODE_NAMING_NODE_NAME_SET,
            POWERLEVEL_GET,
            POWERLEVEL_REPORT,
            POWERLEVEL_SET,
            POWERLEVEL_TEST_NODE_GET,
            POWERLEVEL_TEST_NODE_REPORT,
            POWERLEVEL_TEST_NODE_SET,
            PROPRIETARY_GET,
            PROPRIETARY_REPORT,
            PROPRIETARY_SET,
            PROTECTION_GET,
            PROTECTION_REPORT,
            PROTECTION_SET,
            PROTECTION_EC_GET,
            PROTECTION_EC_REPORT,
            PROTECTION_EC_SET,
            PROTECTION_SUPPORTED_GET,
            PROTECTION_SUPPORTED_REPORT,
            PROTECTION_TIMEOUT_GET,
            PROTECTION_TIMEOUT_REPORT,
            PROTECTION_TIMEOUT_SET,
            REMOTE_ASSOCIATION_ACTIVATE,
            REMOTE_ASSOCIATION_CONFIGURATION_GET,
            REMOTE_ASSOCIATION_CONFIGURATION_REPORT,
            REMOTE_ASSOCIATION_CONFIGURATION_SET,
            SCENE_ACTIVATION_SET,
            SCENE_ACTUATOR_CONF_GET,
            SCENE_ACTUATOR_CONF_REPORT,
            SCENE_ACTUATOR_CONF_SET,
            SCENE_CONTROLLER_CONF_GET,
            SCENE_CONTROLLER_CONF_REPORT,
            SCENE_CONTROLLER_CONF_SET,
            SCREEN_ATTRIBUTES_GET,
            SCREEN_ATTRIBUTES_REPORT,
            SCREEN_MD_GET,
            SCREEN_MD_REPORT,
            NETWORK_KEY_SET,
            NETWORK_KEY_VERIFY,
            SECURITY_COMMANDS_SUPPORTED_GET,
            SECURITY_COMMANDS_SUPPORTED_REPORT,
            SECURITY_MESSAGE_ENCAPSULATION,
            SECURITY_MESSAGE_ENCAPSULATION_NONCE_GET,
            SECURITY_NONCE_GET,
            SECURITY_NONCE_REPORT,
            SECURITY_SCHEME_GET,
            SECURITY_SCHEME_INHERIT,
            SECURITY_SCHEME_REPORT,
            SENSOR_ALARM_GET,
            SENSOR_ALARM_REPORT,
            SENSOR_ALARM_SUPPORTED_GET,
            SENSOR_ALARM_SUPPORTED_REPORT,
            SENSOR_BINARY_GET,
            SENSOR_BINARY_REPORT,
            SENSOR_TRIGGER_LEVEL_GET,
            SENSOR_TRIGGER_LEVEL_REPORT,
            SENSOR_TRIGGER_LEVEL_SET,
            SENSOR_MULTILEVEL_GET,
            SENSOR_MULTILEVEL_REPORT,
            SENSOR_ALARM_SET,
            SIMPLE_AV_CONTROL_GET,
            SIMPLE_AV_CONTROL_REPORT,
            SIMPLE_AV_CONTROL_SET,
            SIMPLE_AV_CONTROL_SUPPORTED_GET,
            SIMPLE_AV_CONTROL_SUPPORTED_REPORT,
            SWITCH_ALL_GET,
            SWITCH_ALL_OFF,
            SWITCH_ALL_ON,
            SWITCH_ALL_REPORT,
            SWITCH_ALL_SET,
            SWITCH_BINARY_GET,
            SWITCH_BINARY_REPORT,
            SWITCH_BINARY_SET,
            SWITCH_MULTILEVEL_GET,
            SWITCH_MULTILEVEL_REPORT,
            SWITCH_MULTILEVEL_SET,
            SWITCH_MULTILEVEL_START_LEVEL_CHANGE,
            SWITCH_MULTILEVEL_STOP_LEVEL_CHANGE,
            SWITCH_TOGGLE_BINARY_SET,
            SWITCH_TOGGLE_BINARY_GET,
            SWITCH_TOGGLE_BINARY_REPORT,
            SWITCH_TOGGLE_MULTILEVEL_SET,
            SWITCH_TOGGLE_MULTILEVEL_GET,
            SWITCH_TOGGLE_MULTILEVEL_REPORT,
            SWITCH_TOGGLE_MULTILEVEL_START_LEVEL_CHANGE,
            SWITCH_TOGGLE_MULTILEVEL_STOP_LEVEL_CHANGE,
            THERMOSTAT_FAN_MODE_GET,
            THERMOSTAT_FAN_MODE_REPORT,
            THERMOSTAT_FAN_MODE_SET,
            THERMOSTAT_FAN_MODE_SUPPORTED_GET,
            THERMOSTAT_FAN_MODE_SUPPORTED_REPORT,
            THERMOSTAT_FAN_STATE_GET,
            THERMOSTAT_FAN_STATE_REPORT,
            THERMOSTAT_HEATING_STATUS_REPORT,
            THERMOSTAT_HEATING_MODE_GET,
            THERMOSTAT_HEATING_MODE_REPORT,
            THERMOSTAT_HEATING_MODE_SET,
            THERMOSTAT_HEATING_RELAY_STATUS_GET,
            THERMOSTAT_HEATING_RELAY_STATUS_REPORT,
            THERMOSTAT_HEATING_SETPOINT_GET,
            THERMOSTAT_HEATING_SETPOINT_REPORT,
            THERMOSTAT_HEATING_SETPOINT_SET,
            THERMOSTAT_HEATING_STATUS_GET,
            THERMOSTAT_HEATING_STATUS_SET,
            THERMOSTAT_HEATING_TIMED_OFF_SET,
            THERMOSTAT_MODE_GET,
            THERMOSTAT_MODE_REPORT,
            THERMOSTAT_MODE_SET,
            THERMOSTAT_MODE_SUPPORTED_GET,
            THERMOSTAT_MODE_SUPPORTED_REPORT,
            THERMOSTAT_OPERATING_STATE_GET,
            THERMOSTAT_OPERATING_STATE_REPORT,
            THERMOSTAT_SETBACK_GET,
            THERMOSTAT_SETBACK_REPORT,
            THERMOSTAT_SETBACK_SET,
            THERMOSTAT_SETPOINT_GET,
            THERMOSTAT_SETPOINT_REPORT,
            THERMOSTAT_SETPOINT_SET,
            THERMOSTAT_SETPOINT_SUPPORTED_GET,
            THERMOSTAT_SETPOINT_SUPPORTED_REPORT,
            TIME_PARAMETERS_GET,
            TIME_PARAMETERS_REPORT,
            TIME_PARAMETERS_SET,
            DATE_GET,
            DATE_REPORT,
            TIME_GET,
            TIME_REPORT,
            TIME_OFFSET_GET,
            TIME_OFFSET_REPORT,
            TIME_OFFSET_SET,
            USER_CODE_GET,
            USER_CODE_REPORT,
            USER_CODE_SET,
            USERS_NUMBER_GET,
            USERS_NUMBER_REPORT,
            VERSION_COMMAND_CLASS_GET,
            VERSION_COMMAND_CLASS_REPORT,
            VERSION_GET,
            VERSION_REPORT,
            WAKE_UP_INTERVAL_GET,
            WAKE_UP_INTERVAL_REPORT,
            WAKE_UP_INTERVAL_SET,
            WAKE_UP_NO_MORE_INFORMATION,
            WAKE_UP_NOTIFICATION,
            WAKE_UP_INTERVAL_CAPABILITIES_GET,
            WAKE_UP_INTERVAL_CAPABILITIES_REPORT,
            COMMAND_ZIP_SUBNET_REQUEST_REPORT,
            COMMAND_ZIP_SUBNET_REQUEST_GET,
            COMMAND_ZIP_IP_DATAGRAM_SEGMENT,
            COMMAND_ZIP_GATEWAY_GET,
            COMMAND_ZIP_GATEWAY_SET,
            COMMAND_ZIP_TUNNEL_STATUS,
            COMMAND_ZIP_GATEWAY_FIND,
            COMMAND_ZIP_GATEWAY_REPORT,
            COMMAND_ZIP_TUNNEL_CLOSE,
            COMMAND_ZIP_TUNNEL_CREATE,
            COMMAND_ZIP_PACKET,
            COMMAND_ZIP_TUNNEL_DATAGRAM_SEGMENT,
            ACCEPT_LOST,
            ASSIGN_ID,
            ASSIGN_RETURN_ROUTE,
            CMD_ASSIGN_SUC_RETURN_ROUTE,
            CMD_AUTOMATIC_CONTROLLER_UPDATE_START,
            CMD_NODES_EXIST,
            CMD_NODES_EXIST_REPLY,
            CMD_SET_NWI_MODE,
            COMMAND_COMPLETE,
            FIND_NODES_IN_RANGE,
            GET_NODES_IN_RANGE,
            LOST,
            NEW_NODE_REGISTERED,
            NEW_RANGE_REGISTERED,
            NODE_INFO,
            NODE_RANGE_INFO,
            ZWAVE_CMD_NOP,
            CMD_NOP_POWER,
            REQUEST_NODE_INFO,
            ZWAVE_CMD_RESERVE_NODE_IDS,
            CMD_RESERVED_IDS,
            CMD_SET_SUC,
            CMD_SET_SUC_ACK,
            CMD_STATIC_ROUTE_REQUEST,
            CMD_SUC_NODE_ID,
            TRANSFER_END,
            TRANSFER_NEW_PRIMARY_COMPLETE,
            TRANSFER_NODE_INFO,
            TRANSFER_PRESENTATION,
            /// <summary>
            /// This is the last of the 360 members, so its underlying value is 359. Values from 0
            /// through 359 are the only ones that map to a named member.
            /// </summary>
            TRANSFER_RANGE_INFO
        }

        public partial class Command
        {
            public partial class ParameterBitmask : ParameterBase
            {
                /// <summary>
                /// The five shared values go to ParameterBase unchanged. The bitmask is stored as
                /// given with no null check, so a null argument only shows up when a caller reads
                /// Bitmask and uses the result.
                /// </summary>
                public ParameterBitmask(byte key, string name, string type, byte typeHashcode, string comment, Bitmask bitmask) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mBitmask = bitmask;
                }

                /// <summary>
                /// Returns the same Bitmask object that was passed to the constructor; no copy is
                /// made. Because the property is virtual, a subclass can return something else.
                /// </summary>
                public virtual Bitmask Bitmask
                {
                    get { return mBitmask; }
                }
            }

            /// <summary>
            /// Describes a parameter by three separate descriptor lists: bit fields, bit flags and
            /// field enums. No rule here ties the lists to each other, and any of them may be empty
            /// or null.
            /// </summary>
            public class ParameterStructByte : ParameterBase
            {
                private List<BitField> mBitFields;
                private List<BitFlag> mBitFlags;
                private List<FieldEnum> mFieldEnums;

                /// <summary>
                /// All three lists are kept by reference. If the caller changes a list after
                /// construction, the change is visible through the matching property. A null list
                /// is accepted and is returned as null later.
                /// </summary>
                public ParameterStructByte(byte key, string name, string type, byte typeHashcode, string comment, List<BitField> bitFields, List<BitFlag> bitFlags, List<FieldEnum> fieldEnums) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mBitFields = bitFields;
                    mBitFlags = bitFlags;
                    mFieldEnums = fieldEnums;
                }

                /// <summary>
                /// Hands out the stored list itself, so a caller that adds or removes items changes
                /// this descriptor for every other holder of the object.
                /// </summary>
                public virtual List<BitField> BitFields
                {
                    get { return mBitFields; }
                }

                /// <summary>
                /// Returns the same bit-flag list passed to the constructor, with the same sharing
                /// as BitFields.
                /// </summary>
                public virtual List<BitFlag> BitFlags
                {
                    get { return mBitFlags; }
                }

                /// <summary>
                /// Returns the field-enum list given at construction. It may be null if null was
                /// passed.
                /// </summary>
                public virtual List<FieldEnum> FieldEnums
                {
                    get { return mFieldEnums; }
                }
            }

            /// <summary>
            /// Holds only a list of EnumValue entries on top of the base data. ParameterEnumArray
            /// has exactly the same shape, so the runtime type is the only thing that tells the two
            /// apart.
            /// </summary>
            public class ParameterEnum : ParameterBase
            {
                private List<EnumValue> mEnumValues;

                /// <summary>
                /// The enum-value list is stored as a reference with no copy and no null or empty
                /// check.
                /// </summary>
                public ParameterEnum(byte key, string name, string type, byte typeHashcode, string comment, List<EnumValue> enumValues) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mEnumValues = enumValues;
                }

                /// <summary>
                /// Returns the stored list directly; changing it changes this parameter's set of
                /// values.
                /// </summary>
                public virtual List<EnumValue> EnumValues
                {
                    get { return mEnumValues; }
                }
            }

            /// <summary>
            /// Same structure as ParameterEnum: base data plus a list of EnumValue. Code that
            /// handles both has to check the concrete type, because nothing in the data itself
            /// distinguishes them.
            /// </summary>
            public class ParameterEnumArray : ParameterBase
            {
                private List<EnumValue> mEnumValues;

                /// <summary>
                /// Forwards the shared values to ParameterBase and keeps the list reference exactly
                /// as given.
                /// </summary>
                public ParameterEnumArray(byte key, string name, string type, byte typeHashcode, string comment, List<EnumValue> enumValues) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mEnumValues = enumValues;
                }

                /// <summary>
                /// Returns the same list instance passed to the constructor.
                /// </summary>
                public virtual List<EnumValue> EnumValues
                {
                    get { return mEnumValues; }
                }
            }

            /// <summary>
            /// Pairs a single ParamDescLoc object with a list of bit flags. The two are stored
            /// independently and are not checked against each other.
            /// </summary>
            public class ParameterMultiArray : ParameterBase
            {
                private ParamDescLoc mParamDescLoc;
                private List<BitFlag> mBitFlags;

                /// <summary>
                /// Both extra arguments are stored as given. Either may be null, and the list is
                /// not copied.
                /// </summary>
                public ParameterMultiArray(byte key, string name, string type, byte typeHashcode, string comment, ParamDescLoc paramDescLoc, List<BitFlag> bitFlags) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mParamDescLoc = paramDescLoc;
                    mBitFlags = bitFlags;
                }

                /// <summary>
                /// Returns the ParamDescLoc reference supplied at construction, unchanged.
                /// </summary>
                public virtual ParamDescLoc ParamDescLoc
                {
                    get { return mParamDescLoc; }
                }

                /// <summary>
                /// Returns the stored bit-flag list. Edits made through it affect this parameter.
                /// </summary>
                public virtual List<BitFlag> BitFlags
                {
                    get { return mBitFlags; }
                }
            }

            /// <summary>
            /// Carries exactly one MarkerConstant beyond the base data, rather than a list.
            /// </summary>
            public class ParameterMarker : ParameterBase
            {
                private MarkerConstant mMarkerConstant;

                /// <summary>
                /// The marker constant is stored as given with no null check.
                /// </summary>
                public ParameterMarker(byte key, string name, string type, byte typeHashcode, string comment, MarkerConstant markerConstant) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mMarkerConstant = markerConstant;
                }

                /// <summary>
                /// Returns the marker constant passed to the constructor.
                /// </summary>
                public virtual MarkerConstant MarkerConstant
                {
                    get { return mMarkerConstant; }
                }
            }

            /// <summary>
            /// Holds a list of ConstantValue entries. The list may be empty, null or contain
            /// duplicates, since nothing here checks it.
            /// </summary>
            public class ParameterConst : ParameterBase
            {
                private List<ConstantValue> mConstantValues;

                /// <summary>
                /// Keeps a reference to the caller's list. Later changes to that list show through
                /// ConstantValues.
                /// </summary>
                public ParameterConst(byte key, string name, string type, byte typeHashcode, string comment, List<ConstantValue> constantValues) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mConstantValues = constantValues;
                }

                /// <summary>
                /// Returns the stored list itself, not a copy.
                /// </summary>
                public virtual List<ConstantValue> ConstantValues
                {
                    get { return mConstantValues; }
                }
            }

            /// <summary>
            /// Holds a single VariantValue alongside the base data. Unlike the list-based parameter
            /// classes, it carries exactly one descriptor.
            /// </summary>
            public class ParameterVariant : ParameterBase
            {
                private VariantValue mVariantValue;

                /// <summary>
                /// The variant value is stored as given; a null argument is kept and returned
                /// later.
                /// </summary>
                public ParameterVariant(byte key, string name, string type, byte typeHashcode, string comment, VariantValue variantValue) :
                    base(key, name, type, typeHashcode, comment)
                {
                    mVariantValue = variantValue;
                }

                /// <summary>
                /// Returns the VariantValue object passed in at construction.
                /// </summary>
                public virtual VariantValue VariantValue
                {
                    get { return mVariantValue; }
                }
            }

            /// <summary>
            /// Does not derive from ParameterBase, so it cannot itself be an entry in a List of
            /// ParameterBase. It keeps its own name, key, type hashcode and comment, plus several
            /// byte settings and an owned list of parameters.
            /// </summary>
            public class VariantGroup
            {
                /// <summary>
                /// Fields are set once in the constructor and never reassigned, since no member
                /// writes them afterwards.
                /// </summary>
                private string mName;
                private byte mKey;
                private byte mVariantKey;
                private byte mParamOffset;
                private byte mSizeMask;
                private byte mSizeOffset;
                private byte mTypeHashcode;
                private string mComment;
                /// <summary>
                /// Any ParameterBase subclass can appear in this list, so code that needs
                /// type-specific data must test each entry's runtime type.
                /// </summary>
                private List<ParameterBase> mParameters;

                /// <summary>
                /// Every byte argument is limited to 0–255 by its type. The values are stored as
                /// given, with no range check and no check that they are consistent with each other
                /// or with the parameter list. The parameter list is kept by reference.
                /// </summary>
                public VariantGroup(string name, byte key, byte variantKey, byte paramOffset, byte sizeMask, byte sizeOffset, byte typeHashcode, string comment, List<ParameterBase> parameters)
                {
                    mName = name;
                    mKey = key;
                    mVariantKey = variantKey;
                    mParamOffset = paramOffset;
                    mSizeMask = sizeMask;
                    mSizeOffset = sizeOffset;
                    mTypeHashcode = typeHashcode;
                    mComment = comment;
                    mParameters = parameters;
                }

                public virtual string Name
                {
                    get { return mName; }
                }

                public virtual byte Key
                {
                    get { return mKey; }
                }

                /// <summary>
                /// Returns the variant key exactly as supplied. Nothing in this class interprets
                /// it.
                /// </summary>
                public virtual byte VariantKey
                {
                    get { return mVariantKey; }
                }

                /// <summary>
                /// Returns the stored parameter offset unchanged. Any arithmetic on it is left to
                /// the caller.
                /// </summary>
                public virtual byte ParamOffset
                {
                    get { return mParamOffset; }
                }

                /// <summary>
                /// Returns the stored size mask byte as given. This class applies no masking
                /// itself.
                /// </summary>
                public virtual byte SizeMask
                {
                    get { return mSizeMask; }
                }

                /// <summary>
                /// Returns the stored size offset byte without adjustment.
                /// </summary>
                public virtual byte SizeOffset
                {
                    get { return mSizeOffset; }
                }

                /// <summary>
                /// This hashcode is stored separately from any hashcode held by the parameters in
                /// the list. The two are not compared here.
                /// </summary>
                public virtual byte TypeHashcode
                {
                    get { return mTypeHashcode; }
                }

                public virtual string Comment
                {
                    get { return mComment; }
                }

                /// <summary>
                /// Returns the list passed to the constructor, not a copy. Adding or removing
                /// entries through it changes the group for every holder, and a null list passed in
                /// comes back as null.
                /// </summary>
                public virtual List<ParameterBase> Parameters
                {
                    get { return mParameters; }
                }
            }
        }
    }
}
