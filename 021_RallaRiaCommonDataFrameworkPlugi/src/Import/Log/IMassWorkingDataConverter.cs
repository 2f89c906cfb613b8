/*
 * Declares two void operations on an object-model Log WorkingFunction, each given a
 * RepresentationSystem VariableRepresentation. One is named for converting wet-mass working data,
 * the other for adding wet-mass data from flow.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using ProtoMassWorkingData = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.MassWorkingData;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IMassWorkingDataConverter
	{
		void ConvertWetMassWorkingData(WorkingFunction cdfWorkingFunction, VariableRepresentation representation);
		void AddWetMassWorkingDataFromFlow(WorkingFunction cdfWorkingFunction, VariableRepresentation representation);
	}
}
