/*
 * Declares how a masterdata CropSeason becomes an object-model Log CropSeason, with a
 * ReferenceDataContext passed in as a second input to the mapping.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using mm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface ICropSeasonMapper
	{
		CropSeason Map(mm::CropSeason cropSeason, ReferenceDataContext referenceDataContext);
	}
}
