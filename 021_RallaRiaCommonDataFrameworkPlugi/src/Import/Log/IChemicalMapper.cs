/*
 * Declares two ways to build an object-model Chemical from masterdata types: from a Variety alone,
 * or from a masterdata Chemical plus a list of masterdata ProductType entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using mm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IChemicalMapper
	{
		Chemical Map(mm::Variety variety);
		Chemical Map(mm::Chemical chemical, List<mm::ProductType> productTypes);
	}
}
