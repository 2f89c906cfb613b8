/*
 * Declares two routes into a CardModel.SetupModel VariableNumberRepresentation. One starts from an
 * object-model VariableNumber; the other starts from a RepresentationSystem
 * VariableNumberRepresentation.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IVariableNumberRepresentationMapper
	{
		sm.VariableNumberRepresentation Map(VariableNumber variableNumber);
		sm.VariableNumberRepresentation MapToVariableNumberRepresentation(VariableNumberRepresentation variableNumber);
	}
}
