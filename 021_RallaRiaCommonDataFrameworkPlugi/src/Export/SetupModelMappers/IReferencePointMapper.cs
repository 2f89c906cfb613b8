/*
 * Declares a one-to-one conversion of an object-model ReferencePoint into a CardModel.SetupModel
 * ReferencePoint.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IReferencePointMapper
	{
		sm.ReferencePoint Map(ReferencePoint referencePoint);
	}
}
