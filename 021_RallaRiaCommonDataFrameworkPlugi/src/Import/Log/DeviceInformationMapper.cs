/*
 * Converts protobuf device information records into log-model DeviceInformation objects, one per
 * record in input order. Ids, ISO names, profile, structure and mode fields are copied, and the
 * nested devices, device types and device state are translated. Both enum helpers return null for
 * a missing value and for any value without a listed case, so an unlisted value does not throw.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using Device = RallaRia.CommonDataFramework.ObjectModel.Log.Device;
using DeviceType = RallaRia.CommonDataFramework.ObjectModel.Log.DeviceType;
using session = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public class DeviceInformationMapper : IDeviceInformationMapper
	{
		public List<ObjectModel.Log.DeviceInformation> Map(List<session.DeviceInformation> protobufDeviceInformations)
		{
			// Null input and empty input both yield a new empty list.
			if (protobufDeviceInformations == null ||
			    protobufDeviceInformations.Any() == false)
			{
				return new List<ObjectModel.Log.DeviceInformation>();
			}

			// Devices and the device state go through the private helpers below. Every other field
			// is copied unchanged.
			return protobufDeviceInformations
				.Select(protobufDeviceInformation =>
					        new ObjectModel.Log.DeviceInformation
					        {
								DeviceInstanceUuid                             = protobufDeviceInformation.device_instance_uuid,
								Devices                                        = MapDevices(protobufDeviceInformation.device),
								DeviceState                                    = MapDeviceState(protobufDeviceInformation.device_state),
								EntityProfileUuid                              = protobufDeviceInformation.entity_profile_uuid,
								Gen4ModularEquipmentFrameworkPluginId          = protobufDeviceInformation.gen4_modular_equipment_framework_plugin_id,
								HexFormattedDeviceIsoName                      = protobufDeviceInformation.hex_formatted_device_iso_name,
								PreferredUpstreamConnectionEntityProfileUuid   = protobufDeviceInformation.preferred_upstream_connection_entity_profile_uuid,
								PreferredUpstreamConnectionHexFormattedIsoName = protobufDeviceInformation.preferred_upstream_connection_hex_formatted_iso_name,
								ProfileName                                    = protobufDeviceInformation.profile_name,
								StructureLabel                                 = protobufDeviceInformation.structure_label,
								SupportedModes                                 = protobufDeviceInformation.supported_modes,
					        })
				.ToList();
		}

		/// <summary>
		/// Each protobuf device becomes a Device holding its id and translated type, and the list
		/// order is kept.
		/// </summary>
		private static List<Device> MapDevices(List<session.Device> protobufDevices)
		{
			return protobufDevices
				.Select(protobufDevice =>
					        new Device
					        {
						        DeviceId   = protobufDevice.device_id,
						        DeviceType = MapDeviceType(protobufDevice.device_type),
					        })
				.ToList();
		}

		/// <summary>
		/// Only frame and working function have log-model counterparts here. Other values give null
		/// rather than a default, unlike the connection mappers, which fall back to Undefined.
		/// </summary>
		private static DeviceType? MapDeviceType(EDeviceType? eDeviceType)
		{
			if (eDeviceType.HasValue == false)
			{
				return null;
			}

			switch (eDeviceType.Value)
			{
				case session.EDeviceType.DT_FRAME:
					return DeviceType.Frame;
				case session.EDeviceType.DT_WORKING_FUNCTION:
					return DeviceType.WorkingFunction;
				default:
					return null;
			}
		}

		/// <summary>
		/// Cached, real and virtual map by name. A missing or unlisted state yields null, so a null
		/// DeviceState can mean either case.
		/// </summary>
		private static ObjectModel.Log.DeviceState? MapDeviceState(EDeviceState? eDeviceState)
		{
			if (eDeviceState.HasValue == false)
			{
				return null;
			}

			switch (eDeviceState.Value)
			{
				case session.EDeviceState.DS_CACHED:
					return ObjectModel.Log.DeviceState.Cached;
				case session.EDeviceState.DS_REAL:
					return ObjectModel.Log.DeviceState.Real;
				case session.EDeviceState.DS_VIRTUAL:
					return ObjectModel.Log.DeviceState.Virtual;
				default:
					return null;
			}
		}
	}
}
