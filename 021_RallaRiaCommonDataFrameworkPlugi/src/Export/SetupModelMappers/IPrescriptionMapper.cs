/*
 * Declares a list conversion of object-model Prescription entries into a List of
 * CardModel.SetupModel Prescription entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IPrescriptionMapper
	{
		List<sm.Prescription> Map(List<Prescription> comPrescriptions);
	}
}
