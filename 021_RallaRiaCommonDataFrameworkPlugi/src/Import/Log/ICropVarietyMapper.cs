/*
 * Declares two ways to build an object-model CropVariety from a masterdata Variety: on its own, or
 * paired with a Crop.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using mm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface ICropVarietyMapper
	{
		CropVariety Map(mm::Variety variety);
		CropVariety Map(mm::Variety variety, Crop crop);
	}
}
