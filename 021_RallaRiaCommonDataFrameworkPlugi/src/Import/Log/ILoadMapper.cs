/*
 * Declares the conversion of a session Load, named gen4Load, into an object-model Log Load.
 */
using cdf = RallaRia.CommonDataFramework.ObjectModel.Log;
using cdfm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface ILoadMapper
	{
		cdf::Load Map(cdfm::Load gen4Load);
	}
}
