/*
 * Declares a nullable-to-nullable conversion from the session EEquipmentType enum, aliased as
 * ProtoEquipmentType, to the object-model Log EquipmentType, so an absent value can map to null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using Models = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using ProtoEquipmentType = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EEquipmentType;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IEquipmentTypeMapper
	{
		EquipmentType? Map(ProtoEquipmentType? protoEEquipmentType);
	}
}
