/**
* The CommandClasses class gives access to all
* COMMAND_CLASS_XXX entries which have been defined in the
* ZWave specifikation.
*/

namespace Pridevex.ZWave
{
	public partial class CommandClasses
	{
		/// <summary>
		/// Exposes a catalogue of Z-Wave command class entries as read-only properties of
		/// CommandClasses, each getter returning the field with the same name plus an m prefix. The
		/// static Instance property hands out the shared object held in the static field instance,
		/// and any entry can be reached through it, as in
		/// CommandClasses.Instance.COMMAND_CLASS_BATTERY. No getter builds, checks or caches
		/// anything, so a read yields whatever the field holds at that moment, including null if it
		/// was never assigned. Every entry property is virtual, so a subclass can return its own
		/// CommandClass for any single entry and leave the rest alone.
		/// </summary>
		public virtual CommandClass COMMAND_CLASS_ALARM
		{
			get { return  mCOMMAND_CLASS_ALARM; }
		}

		public virtual CommandClass COMMAND_CLASS_APPLICATION_STATUS
		{
			get { return  mCOMMAND_CLASS_APPLICATION_STATUS; }
		}

		public virtual CommandClass COMMAND_CLASS_ASSOCIATION_COMMAND_CONFIGURATION
		{
			get { return  mCOMMAND_CLASS_ASSOCIATION_COMMAND_CONFIGURATION; }
		}

		public virtual CommandClass COMMAND_CLASS_ASSOCIATION
		{
			get { return  mCOMMAND_CLASS_ASSOCIATION; }
		}

		/// <summary>
		/// The _V2 entry is its own property with its own field and is not derived from
		/// COMMAND_CLASS_ASSOCIATION. The two getters share no code, so overriding or reassigning
		/// one leaves the other unchanged, and they may return different objects.
		/// </summary>
		public virtual CommandClass COMMAND_CLASS_ASSOCIATION_V2
		{
			get { return  mCOMMAND_CLASS_ASSOCIATION_V2; }
		}


		public virtual CommandClass COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD
		{
			get { return  mCOMMAND_CLASS_AV_CONTENT_DIRECTORY_MD; }
		}
		public virtual CommandClass COMMAND_CLASS_AV_CONTENT_SEARCH_MD
		{
			get { return  mCOMMAND_CLASS_AV_CONTENT_SEARCH_MD; }
		}

		public virtual CommandClass COMMAND_CLASS_AV_RENDERER_STATUS
		{
			get { return  mCOMMAND_CLASS_AV_RENDERER_STATUS; }
		}


		public virtual CommandClass COMMAND_CLASS_AV_TAGGING_MD
		{
			get { return  mCOMMAND_CLASS_AV_TAGGING_MD; }
		}
	
		public virtual CommandClass COMMAND_CLASS_BASIC_TARIFF_INFO
		{
			get { return  mCOMMAND_CLASS_BASIC_TARIFF_INFO; }
		}

		public virtual CommandClass COMMAND_CLASS_BASIC_WINDOW_COVERING
		{
			get { return  mCOMMAND_CLASS_BASIC_WINDOW_COVERING; }
		}

		public virtual CommandClass COMMAND_CLASS_BASIC
		{
			get { return  mCOMMAND_CLASS_BASIC; }
		}

		public virtual CommandClass COMMAND_CLASS_BATTERY
		{
			get { return  mCOMMAND_CLASS_BATTERY; }
		}

		public virtual CommandClass COMMAND_CLASS_CHIMNEY_FAN
		{
			get { return  mCOMMAND_CLASS_CHIMNEY_FAN; }
		}

		public virtual CommandClass COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE
		{
			get { return  mCOMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE; }
		}

		public virtual CommandClass COMMAND_CLASS_CLOCK
		{
			get { return  mCOMMAND_CLASS_CLOCK; }
		}

		public virtual CommandClass COMMAND_CLASS_CONFIGURATION
		{
			get { return  mCOMMAND_CLASS_CONFIGURATION; }
		}

		/// <summary>
		/// As with the association pair, a caller has to pick the plain or the _V2 property itself;
		/// nothing here maps a base entry to a versioned one or falls back from one to the other.
		/// </summary>
		public virtual CommandClass COMMAND_CLASS_CONFIGURATION_V2
		{
			get { return  mCOMMAND_CLASS_CONFIGURATION_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_CONTROLLER_REPLICATION
		{
			get { return  mCOMMAND_CLASS_CONTROLLER_REPLICATION; }
		}

		public virtual CommandClass COMMAND_CLASS_DOOR_LOCK
		{
			get { return  mCOMMAND_CLASS_DOOR_LOCK; }
		}

		public virtual CommandClass COMMAND_CLASS_ENERGY_PRODUCTION
		{
			get { return  mCOMMAND_CLASS_ENERGY_PRODUCTION; }
		}

		public virtual CommandClass COMMAND_CLASS_FIRMWARE_UPDATE_MD
		{
			get { return  mCOMMAND_CLASS_FIRMWARE_UPDATE_MD; }
		}

		public virtual CommandClass COMMAND_CLASS_FIRMWARE_UPDATE_MD_V2
		{
			get { return  mCOMMAND_CLASS_FIRMWARE_UPDATE_MD_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_GEOGRAPHIC_LOCATION
		{
			get { return  mCOMMAND_CLASS_GEOGRAPHIC_LOCATION; }
		}

		public virtual CommandClass COMMAND_CLASS_GROUPING_NAME
		{
			get { return  mCOMMAND_CLASS_GROUPING_NAME; }
		}

		public virtual CommandClass COMMAND_CLASS_HAIL
		{
			get { return  mCOMMAND_CLASS_HAIL; }
		}

		public virtual CommandClass COMMAND_CLASS_INDICATOR
		{
			get { return  mCOMMAND_CLASS_INDICATOR; }
		}

		public virtual CommandClass COMMAND_CLASS_IP_CONFIGURATION
		{
			get { return  mCOMMAND_CLASS_IP_CONFIGURATION; }
		}
		public virtual CommandClass COMMAND_CLASS_LANGUAGE
		{
			get { return  mCOMMAND_CLASS_LANGUAGE; }
		}

		public virtual CommandClass COMMAND_CLASS_LOCK
		{
			get { return  mCOMMAND_CLASS_LOCK; }
		}

		/// <summary>
		/// Kept apart from COMMAND_CLASS_PROPRIETARY further down: each reads a separate field, so
		/// code that handles one of the two does not see the other's entry through this property.
		/// </summary>
		public virtual CommandClass COMMAND_CLASS_MANUFACTURER_PROPRIETARY
		{
			get { return  mCOMMAND_CLASS_MANUFACTURER_PROPRIETARY; }
		}

		public virtual CommandClass COMMAND_CLASS_MANUFACTURER_SPECIFIC
		{
			get { return  mCOMMAND_CLASS_MANUFACTURER_SPECIFIC; }
		}

		public virtual CommandClass COMMAND_CLASS_MARK
		{
			get { return  mCOMMAND_CLASS_MARK; }
		}

		public virtual CommandClass COMMAND_CLASS_METER_PULSE
		{
			get { return  mCOMMAND_CLASS_METER_PULSE; }
		}
		public virtual CommandClass COMMAND_CLASS_METER
		{
			get { return  mCOMMAND_CLASS_METER; }
		}
		public virtual CommandClass COMMAND_CLASS_MTP_WINDOW_COVERING
		{
			get { return  mCOMMAND_CLASS_MTP_WINDOW_COVERING; }
		}
		/// <summary>
		/// Neither this entry nor COMMAND_CLASS_MULTI_CHANNEL_V2 below has an unversioned
		/// counterpart among these properties, unlike ASSOCIATION or CONFIGURATION. A lookup by the
		/// plain name finds no entry for them.
		/// </summary>
		public virtual CommandClass COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2
		{
			get { return mCOMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2; }
		}
		public virtual CommandClass COMMAND_CLASS_MULTI_CHANNEL_V2
		{
			get { return  mCOMMAND_CLASS_MULTI_CHANNEL_V2; }
		}
		public virtual CommandClass COMMAND_CLASS_MULTI_CMD
		{
			get { return  mCOMMAND_CLASS_MULTI_CMD; }
		}

		public virtual CommandClass COMMAND_CLASS_MULTI_INSTANCE_ASSOCIATION
		{
			get { return  mCOMMAND_CLASS_MULTI_INSTANCE_ASSOCIATION; }
		}
		/// <summary>
		/// COMMAND_CLASS_MULTI_INSTANCE and COMMAND_CLASS_MULTI_INSTANCE_ASSOCIATION are separate
		/// from the MULTI_CHANNEL entries above. Each of the four reads its own field.
		/// </summary>
		public virtual CommandClass COMMAND_CLASS_MULTI_INSTANCE
		{
			get { return  mCOMMAND_CLASS_MULTI_INSTANCE; }
		}
		public virtual CommandClass COMMAND_CLASS_NO_OPERATION
		{
			get { return  mCOMMAND_CLASS_NO_OPERATION; }
		}

		public virtual CommandClass COMMAND_CLASS_NODE_NAMING
		{
			get { return  mCOMMAND_CLASS_NODE_NAMING; }
		}

		public virtual CommandClass COMMAND_CLASS_NON_INTEROPERABLE
		{
			get { return  mCOMMAND_CLASS_NON_INTEROPERABLE; }
		}

		public virtual CommandClass COMMAND_CLASS_POWERLEVEL
		{
			get { return  mCOMMAND_CLASS_POWERLEVEL; }
		}

		public virtual CommandClass COMMAND_CLASS_PROPRIETARY
		{
			get { return  mCOMMAND_CLASS_PROPRIETARY; }
		}

		public virtual CommandClass COMMAND_CLASS_PROTECTION
		{
			get { return  mCOMMAND_CLASS_PROTECTION; }
		}
		public virtual CommandClass COMMAND_CLASS_PROTECTION_V2
		{
			get { return  mCOMMAND_CLASS_PROTECTION_V2; }
		}


		public virtual CommandClass COMMAND_CLASS_REMOTE_ASSOCIATION_ACTIVATE
		{
			get { return  mCOMMAND_CLASS_REMOTE_ASSOCIATION_ACTIVATE; }
		}

		public virtual CommandClass COMMAND_CLASS_REMOTE_ASSOCIATION
		{
			get { return  mCOMMAND_CLASS_REMOTE_ASSOCIATION; }
		}

		public virtual CommandClass COMMAND_CLASS_SCENE_ACTIVATION
		{
			get { return  mCOMMAND_CLASS_SCENE_ACTIVATION; }
		}

		public virtual CommandClass COMMAND_CLASS_SCENE_ACTUATOR_CONF
		{
			get { return  mCOMMAND_CLASS_SCENE_ACTUATOR_CONF; }
		}

		public virtual CommandClass COMMAND_CLASS_SCENE_CONTROLLER_CONF
		{
			get { return  mCOMMAND_CLASS_SCENE_CONTROLLER_CONF; }
		}

		public virtual CommandClass COMMAND_CLASS_SCREEN_ATTRIBUTES
		{
			get { return  mCOMMAND_CLASS_SCREEN_ATTRIBUTES; }
		}

		public virtual CommandClass COMMAND_CLASS_SCREEN_ATTRIBUTES_V2
		{
			get { return  mCOMMAND_CLASS_SCREEN_ATTRIBUTES_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_SCREEN_MD
		{
			get { return  mCOMMAND_CLASS_SCREEN_MD; }
		}

		public virtual CommandClass COMMAND_CLASS_SCREEN_MD_V2
		{
			get { return  mCOMMAND_CLASS_SCREEN_MD_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_SECURITY
		{
			get { return  mCOMMAND_CLASS_SECURITY; }
		}

		public virtual CommandClass COMMAND_CLASS_SENSOR_ALARM
		{
			get { return  mCOMMAND_CLASS_SENSOR_ALARM; }
		}

		public virtual CommandClass COMMAND_CLASS_SENSOR_BINARY
		{
			get { return  mCOMMAND_CLASS_SENSOR_BINARY; }
		}

		public virtual CommandClass COMMAND_CLASS_SENSOR_CONFIGURATION
		{
			get { return  mCOMMAND_CLASS_SENSOR_CONFIGURATION; }
		}

		public virtual CommandClass COMMAND_CLASS_SENSOR_MULTILEVEL
		{
			get { return  mCOMMAND_CLASS_SENSOR_MULTILEVEL; }
		}

		/// <summary>
		/// The multilevel sensor class has three entries here, plain, _V2 and _V3, each returning
		/// its own field. No property selects the highest version, so the caller chooses which one
		/// applies.
		/// </summary>
		public virtual CommandClass COMMAND_CLASS_SENSOR_MULTILEVEL_V2
		{
			get { return  mCOMMAND_CLASS_SENSOR_MULTILEVEL_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_SENSOR_MULTILEVEL_V3
		{
			get { return  mCOMMAND_CLASS_SENSOR_MULTILEVEL_V3; }
		}

		public virtual CommandClass COMMAND_CLASS_SILENCE_ALARM
		{
			get { return  mCOMMAND_CLASS_SILENCE_ALARM; }
		}

		public virtual CommandClass COMMAND_CLASS_SIMPLE_AV_CONTROL
		{
			get { return  mCOMMAND_CLASS_SIMPLE_AV_CONTROL; }
		}

		public virtual CommandClass COMMAND_CLASS_SWITCH_ALL
		{
			get { return  mCOMMAND_CLASS_SWITCH_ALL; }
		}

		public virtual CommandClass COMMAND_CLASS_SWITCH_BINARY
		{
			get { return  mCOMMAND_CLASS_SWITCH_BINARY; }
		}
		public virtual CommandClass COMMAND_CLASS_SWITCH_MULTILEVEL
		{
			get { return  mCOMMAND_CLASS_SWITCH_MULTILEVEL; }
		}

		public virtual CommandClass COMMAND_CLASS_SWITCH_MULTILEVEL_V2
		{
			get { return  mCOMMAND_CLASS_SWITCH_MULTILEVEL_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_SWITCH_TOGGLE_BINARY
		{
			get { return  mCOMMAND_CLASS_SWITCH_TOGGLE_BINARY; }
		}

		public virtual CommandClass COMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL
		{
			get { return  mCOMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_FAN_MODE
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_FAN_MODE; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_FAN_STATE
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_FAN_STATE; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_HEATING
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_HEATING; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_MODE
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_MODE; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_MODE_V2
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_MODE_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_OPERATING_STATE
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_OPERATING_STATE; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_SETBACK
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_SETBACK; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_SETPOINT
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_SETPOINT; }
		}

		public virtual CommandClass COMMAND_CLASS_THERMOSTAT_SETPOINT_V2
		{
			get { return  mCOMMAND_CLASS_THERMOSTAT_SETPOINT_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_TIME_PARAMETERS
		{
			get { return  mCOMMAND_CLASS_TIME_PARAMETERS; }
		}

		public virtual CommandClass COMMAND_CLASS_TIME
		{
			get { return  mCOMMAND_CLASS_TIME; }
		}

		public virtual CommandClass COMMAND_CLASS_TIME_V2
		{
			get { return  mCOMMAND_CLASS_TIME_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_USER_CODE
		{
			get { return  mCOMMAND_CLASS_USER_CODE; }
		}

		public virtual CommandClass COMMAND_CLASS_VERSION
		{
			get { return  mCOMMAND_CLASS_VERSION; }
		}

		public virtual CommandClass COMMAND_CLASS_WAKE_UP
		{
			get { return  mCOMMAND_CLASS_WAKE_UP; }
		}

		public virtual CommandClass COMMAND_CLASS_WAKE_UP_V2
		{
			get { return  mCOMMAND_CLASS_WAKE_UP_V2; }
		}

		public virtual CommandClass COMMAND_CLASS_ZIP_ADV_CLIENT
		{
			get { return  mCOMMAND_CLASS_ZIP_ADV_CLIENT; }
		}

		public virtual CommandClass COMMAND_CLASS_ZIP_ADV_SERVER
		{
			get { return  mCOMMAND_CLASS_ZIP_ADV_SERVER; }
		}

		public virtual CommandClass COMMAND_CLASS_ZIP_ADV_SERVICES
		{
			get { return  mCOMMAND_CLASS_ZIP_ADV_SERVICES; }
		}

		public virtual CommandClass COMMAND_CLASS_ZIP_CLIENT
		{
			get { return  mCOMMAND_CLASS_ZIP_CLIENT; }
		}

		public virtual CommandClass COMMAND_CLASS_ZIP_SERVER
		{
			get { return  mCOMMAND_CLASS_ZIP_SERVER; }
		}

		public virtual CommandClass COMMAND_CLASS_ZIP_SERVICES
		{
			get { return  mCOMMAND_CLASS_ZIP_SERVICES; }
		}

		/// <summary>
		/// This is the only entry whose name lacks the COMMAND_CLASS_ prefix, so a search of these
		/// property names for that prefix would not find it, although it is read the same way as
		/// the others.
		/// </summary>
		public virtual CommandClass ZWAVE_CMD_CLASS
		{
			get { return  mZWAVE_CMD_CLASS; }
		}
		/// <summary>
		/// Instance is the only static member here and is not virtual, so a subclass cannot replace
		/// it. It returns the static field instance as it stands and does not create an object on
		/// first use. Because the entry getters are virtual, if that field holds a subclass object,
		/// entries read through Instance come from that subclass's overrides.
		/// </summary>
		public static CommandClasses Instance
		{
			get { return CommandClasses.instance; }
		}
	}
}
