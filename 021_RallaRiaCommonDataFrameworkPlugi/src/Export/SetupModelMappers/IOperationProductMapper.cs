/*
 * Declares a one-to-one conversion of an object-model OperationProduct into a CardModel.SetupModel
 * OperationProduct.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IOperationProductMapper
	{
		sm.OperationProduct Map(OperationProduct comOperationProduct);
	}
}
