/*
 * Declares how an object-model Products collection becomes a List of CardModel.SetupModel
 * ProductMix, with the setup-model ISetupModel passed in as well.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IProductMixMapper
	{
		List<sm.ProductMix> Map(Products products, sm.ISetupModel gen4SetupModel);
	}
}
