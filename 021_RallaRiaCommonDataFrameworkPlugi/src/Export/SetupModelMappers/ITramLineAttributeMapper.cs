/*
 * Declares a one-to-one conversion of an object-model TramLineAttribute into a
 * CardModel.SetupModel TramLineAttribute.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ITramLineAttributeMapper
	{
		sm.TramLineAttribute Map(TramLineAttribute comTramLineAttribute);
	}
}
