/*
 * Declares how an object-model Products collection becomes one CardModel.SetupModel Products
 * value, with the setup-model ISetupModel also supplied.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IProductsMapper
	{
		sm.Products Map(Products products, sm.ISetupModel gen4SetupModel);
	}
}
