/*
 * Declares conversions of object-model ProductMixComponent values, either one at a time or as a
 * whole list, into CardModel.SetupModel ProductMixComponent. A separate carrier mapping also
 * receives the full Products collection.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IProductMixComponentMapper
	{
		sm.ProductMixComponent Map(ProductMixComponent productMixComponent);
		List<sm.ProductMixComponent> Map(List<ProductMixComponent> productMixComponents);

		sm.ProductMixComponent MapCarrier(ProductMixComponent productMixComponent, Products products);
	}
}
