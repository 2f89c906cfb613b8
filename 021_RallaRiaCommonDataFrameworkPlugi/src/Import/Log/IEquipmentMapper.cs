/*
 * Declares the conversion of a session Equipment into an object-model Log Equipment.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using pm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IEquipmentMapper
	{
		Equipment Map(pm::Equipment protoEquipment);
	}
}
