/*
 * Declares the conversion of a session ProtoOffset into an object-model Log Offset.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using OML = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IOffsetMapper
	{
		OML::Offset Map(ProtoOffset offset);
	}
}
