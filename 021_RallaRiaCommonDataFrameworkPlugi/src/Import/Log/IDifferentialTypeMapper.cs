/*
 * Declares two readings of an optional session EDifferentialType. One yields a DifferentialType;
 * the other yields a RepresentationSystem DefinedTypeValue.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using ph = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IDifferentialTypeMapper
	{
		DifferentialType Map(ph.EDifferentialType? differentialType);
		DefinedTypeValue MapValue(ph.EDifferentialType? differentialType);
	}
}
