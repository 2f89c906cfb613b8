/*
 * Declares a generic conversion from an object-model UniqueEntity into a caller-chosen
 * CardModel.SetupModel UniqueNamedEntity subtype that has a parameterless constructor.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IUniqueNamedEntityMapper
	{
		T Map<T>(UniqueEntity comUniqueEntity) where T : sm.UniqueNamedEntity, new();
	}
}
