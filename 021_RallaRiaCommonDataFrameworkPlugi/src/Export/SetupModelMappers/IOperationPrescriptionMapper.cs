/*
 * Declares a one-to-one conversion of an object-model OperationPrescription into its
 * CardModel.SetupModel OperationPrescription counterpart.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IOperationPrescriptionMapper
	{
		sm.OperationPrescription Map(OperationPrescription comOperationPrescription);
	}
}
