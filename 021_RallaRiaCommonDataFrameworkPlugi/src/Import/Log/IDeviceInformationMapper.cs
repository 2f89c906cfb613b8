/*
 * Declares the conversion of a List of session DeviceInformation into a List of object-model Log
 * DeviceInformation. The bare name DeviceInformation is aliased to the session type, so the return
 * type spells out the object-model type in full.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using Models = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using DeviceInformation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.DeviceInformation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IDeviceInformationMapper
	{
		List<ObjectModel.Log.DeviceInformation> Map(List<DeviceInformation> protobufDeviceInformations);
	}
}
