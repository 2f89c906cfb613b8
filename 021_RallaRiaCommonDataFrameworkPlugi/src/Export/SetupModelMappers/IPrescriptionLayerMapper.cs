/*
 * Declares how a list of object-model PrescriptionLayer items is converted into a List of
 * CardModel.SetupModel PrescriptionLayer items.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IPrescriptionLayerMapper
	{
		List<sm.PrescriptionLayer> Map(List<PrescriptionLayer> comPrescriptionLayers);
	}
}
