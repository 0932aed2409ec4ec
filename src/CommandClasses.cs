/*
 * Declares the CommandClasses class as a set of private CommandClass fields, one per Z-Wave
 * command class name, grouped in a region headed as singletons. Versioned forms such as
 * ASSOCIATION and ASSOCIATION_V2 get separate fields rather than sharing one. No field has an
 * initializer here, so each keeps its type's default value until a member of the class assigns it.
 */
namespace Pridevex.ZWave
{
    public partial class CommandClasses
    {
    #region CommandClass singletons
        /// <summary>
        /// Every field in this region has the same shape: private, typed CommandClass, and named m
        /// plus the command class name. Being private, it can be read or set only from inside
        /// CommandClasses.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_ALARM;
        private CommandClass mCOMMAND_CLASS_APPLICATION_STATUS;
        /// <summary>
        /// The order of these declarations has no effect, because none of the fields has an
        /// initializer. That is why ASSOCIATION_COMMAND_CONFIGURATION can sit ahead of ASSOCIATION
        /// without changing anything.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_ASSOCIATION_COMMAND_CONFIGURATION;
        private CommandClass mCOMMAND_CLASS_ASSOCIATION;
        /// <summary>
        /// ASSOCIATION and ASSOCIATION_V2 are two distinct fields. Assigning one leaves the other
        /// unchanged, so code that handles both versions has to choose the field explicitly.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_ASSOCIATION_V2;
        /// <summary>
        /// The four AV_..._MD fields are independent of AV_RENDERER_STATUS and of each other,
        /// despite the shared AV prefix.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_AV_CONTENT_DIRECTORY_MD;
        private CommandClass mCOMMAND_CLASS_AV_CONTENT_SEARCH_MD;
        private CommandClass mCOMMAND_CLASS_AV_RENDERER_STATUS;
        private CommandClass mCOMMAND_CLASS_AV_TAGGING_MD;
        private CommandClass mCOMMAND_CLASS_BASIC_TARIFF_INFO;
        private CommandClass mCOMMAND_CLASS_BASIC_WINDOW_COVERING;
        private CommandClass mCOMMAND_CLASS_BASIC;
        private CommandClass mCOMMAND_CLASS_BATTERY;
        private CommandClass mCOMMAND_CLASS_CHIMNEY_FAN;
        private CommandClass mCOMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE;
        private CommandClass mCOMMAND_CLASS_CLOCK;
        private CommandClass mCOMMAND_CLASS_CONFIGURATION;
        /// <summary>
        /// CONFIGURATION and CONFIGURATION_V2 follow the same split as the association pair: one
        /// field per version.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_CONFIGURATION_V2;
        private CommandClass mCOMMAND_CLASS_CONTROLLER_REPLICATION;
        private CommandClass mCOMMAND_CLASS_DOOR_LOCK;
        private CommandClass mCOMMAND_CLASS_ENERGY_PRODUCTION;
        private CommandClass mCOMMAND_CLASS_FIRMWARE_UPDATE_MD;
        /// <summary>
        /// FIRMWARE_UPDATE_MD and its V2 form are likewise held apart.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_FIRMWARE_UPDATE_MD_V2;
        private CommandClass mCOMMAND_CLASS_GEOGRAPHIC_LOCATION;
        private CommandClass mCOMMAND_CLASS_GROUPING_NAME;
        private CommandClass mCOMMAND_CLASS_HAIL;
        private CommandClass mCOMMAND_CLASS_INDICATOR;
        private CommandClass mCOMMAND_CLASS_IP_CONFIGURATION;
        private CommandClass mCOMMAND_CLASS_LANGUAGE;
        private CommandClass mCOMMAND_CLASS_LOCK;
        private CommandClass mCOMMAND_CLASS_MANUFACTURER_PROPRIETARY;
        private CommandClass mCOMMAND_CLASS_MANUFACTURER_SPECIFIC;
        private CommandClass mCOMMAND_CLASS_MARK;
        private CommandClass mCOMMAND_CLASS_METER_PULSE;
        private CommandClass mCOMMAND_CLASS_METER;
        private CommandClass mCOMMAND_CLASS_MTP_WINDOW_COVERING;
        /// <summary>
        /// MULTI_CHANNEL_ASSOCIATION_V2 and MULTI_CHANNEL_V2 exist here only in their V2 form, with
        /// no unversioned field beside them. The MULTI_INSTANCE fields further down are separate
        /// names, not aliases of these.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2;
        private CommandClass mCOMMAND_CLASS_MULTI_CHANNEL_V2;
        private CommandClass mCOMMAND_CLASS_MULTI_CMD;
        private CommandClass mCOMMAND_CLASS_MULTI_INSTANCE_ASSOCIATION;
        private CommandClass mCOMMAND_CLASS_MULTI_INSTANCE;
        private CommandClass mCOMMAND_CLASS_NO_OPERATION;
        private CommandClass mCOMMAND_CLASS_NODE_NAMING;
        private CommandClass mCOMMAND_CLASS_NON_INTEROPERABLE;
        private CommandClass mCOMMAND_CLASS_POWERLEVEL;
        private CommandClass mCOMMAND_CLASS_PROPRIETARY;
        private CommandClass mCOMMAND_CLASS_PROTECTION;
        /// <summary>
        /// PROTECTION and PROTECTION_V2 are two separate fields.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_PROTECTION_V2;
        private CommandClass mCOMMAND_CLASS_REMOTE_ASSOCIATION_ACTIVATE;
        private CommandClass mCOMMAND_CLASS_REMOTE_ASSOCIATION;
        private CommandClass mCOMMAND_CLASS_SCENE_ACTIVATION;
        private CommandClass mCOMMAND_CLASS_SCENE_ACTUATOR_CONF;
        private CommandClass mCOMMAND_CLASS_SCENE_CONTROLLER_CONF;
        private CommandClass mCOMMAND_CLASS_SCREEN_ATTRIBUTES;
        /// <summary>
        /// SCREEN_ATTRIBUTES and SCREEN_MD each come in a plain and a V2 field, four in all.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_SCREEN_ATTRIBUTES_V2;
        private CommandClass mCOMMAND_CLASS_SCREEN_MD;
        private CommandClass mCOMMAND_CLASS_SCREEN_MD_V2;
        private CommandClass mCOMMAND_CLASS_SECURITY;
        private CommandClass mCOMMAND_CLASS_SENSOR_ALARM;
        private CommandClass mCOMMAND_CLASS_SENSOR_BINARY;
        private CommandClass mCOMMAND_CLASS_SENSOR_CONFIGURATION;
        private CommandClass mCOMMAND_CLASS_SENSOR_MULTILEVEL;
        private CommandClass mCOMMAND_CLASS_SENSOR_MULTILEVEL_V2;
        /// <summary>
        /// SENSOR_MULTILEVEL has three fields: plain, V2 and V3. Each version must be assigned and
        /// read on its own.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_SENSOR_MULTILEVEL_V3;
        private CommandClass mCOMMAND_CLASS_SILENCE_ALARM;
        private CommandClass mCOMMAND_CLASS_SIMPLE_AV_CONTROL;
        private CommandClass mCOMMAND_CLASS_SWITCH_ALL;
        private CommandClass mCOMMAND_CLASS_SWITCH_BINARY;
        private CommandClass mCOMMAND_CLASS_SWITCH_MULTILEVEL;
        /// <summary>
        /// SWITCH_MULTILEVEL_V2 is distinct from SWITCH_MULTILEVEL and from the
        /// SWITCH_TOGGLE_MULTILEVEL field.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_SWITCH_MULTILEVEL_V2;
        private CommandClass mCOMMAND_CLASS_SWITCH_TOGGLE_BINARY;
        private CommandClass mCOMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL;
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_FAN_MODE;
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_FAN_STATE;
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_HEATING;
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_MODE;
        /// <summary>
        /// THERMOSTAT_MODE and THERMOSTAT_SETPOINT each have plain and V2 fields.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_MODE_V2;
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_OPERATING_STATE;
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_SETBACK;
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_SETPOINT;
        private CommandClass mCOMMAND_CLASS_THERMOSTAT_SETPOINT_V2;
        private CommandClass mCOMMAND_CLASS_TIME_PARAMETERS;
        private CommandClass mCOMMAND_CLASS_TIME;
        /// <summary>
        /// TIME and TIME_V2 are separate, and both are apart from TIME_PARAMETERS.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_TIME_V2;
        private CommandClass mCOMMAND_CLASS_USER_CODE;
        private CommandClass mCOMMAND_CLASS_VERSION;
        private CommandClass mCOMMAND_CLASS_WAKE_UP;
        /// <summary>
        /// WAKE_UP_V2 stands beside WAKE_UP as its own field.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_WAKE_UP_V2;
        /// <summary>
        /// The ZIP_ADV fields are separate from the plain ZIP_CLIENT, ZIP_SERVER and ZIP_SERVICES
        /// fields below them.
        /// </summary>
        private CommandClass mCOMMAND_CLASS_ZIP_ADV_CLIENT;
        private CommandClass mCOMMAND_CLASS_ZIP_ADV_SERVER;
        private CommandClass mCOMMAND_CLASS_ZIP_ADV_SERVICES;
        private CommandClass mCOMMAND_CLASS_ZIP_CLIENT;
        private CommandClass mCOMMAND_CLASS_ZIP_SERVER;
        private CommandClass mCOMMAND_CLASS_ZIP_SERVICES;
        /// <summary>
        /// This name lacks the COMMAND_CLASS_ prefix that every other field carries, so a search by
        /// that prefix misses it.
        /// </summary>
        private CommandClass mZWAVE_CMD_CLASS;
        
    #endregion // CommandClass singletons
    }
}
