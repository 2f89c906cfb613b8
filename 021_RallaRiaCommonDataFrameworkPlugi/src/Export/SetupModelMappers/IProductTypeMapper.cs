/*
 * Declares conversions of object-model ProductType into CardModel.SetupModel ProductType, both for
 * a single item and for a whole list, so callers can map data of either shape.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IProductTypeMapper
	{
		List<sm.ProductType> Map(List<ProductType> comProductTypes);
		sm.ProductType Map(ProductType comProductType);
	}
}
