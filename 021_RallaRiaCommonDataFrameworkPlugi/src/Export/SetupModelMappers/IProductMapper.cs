/*
 * Declares a generic product conversion; the caller picks the result type, which can be any
 * CardModel.SetupModel Product subtype with a parameterless constructor.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IProductMapper
	{
		T Map<T>(Product product) where T : sm.Product, new();
	}
}
