/*
 * Declares a one-to-one conversion of an object-model RTKRadio into a CardModel.SetupModel
 * RTKRadio.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IRTKRadioMapper
	{
		sm.RTKRadio Map(RTKRadio rtkRadio);
	}
}
