/*
 * Declares a single-object conversion from an object-model PrescriptionUse to a
 * CardModel.SetupModel PrescriptionUse.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IPrescriptionUseMapper
	{
		sm.PrescriptionUse Map(PrescriptionUse comPrescriptionUse);
	}
}
