/*
 * Declares two ways to build an object-model Fertilizer from masterdata types: from a Variety
 * alone, or from a masterdata Fertilizer plus a list of masterdata ProductType entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using mm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IFertilizerMapper
	{
		Fertilizer Map(mm::Variety variety);
		Fertilizer Map(mm::Fertilizer fertilizer, List<mm::ProductType> productTypes);
	}
}
