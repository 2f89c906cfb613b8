/*
 * Builds protobuf VariableNumberRepresentation messages from two kinds of source, and both
 * overloads return null for null input. A representation-system VariableNumber is read through the
 * domain identifiers of its source unit and representation. An object-model
 * VariableNumberRepresentation already holds those identifiers, so its three fields are copied
 * across as they are.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;
using VariableNumberRepresentation = RallaRia.CommonDataFramework.ObjectModel.Setup.VariableNumberRepresentation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class VariableNumberRepresentationMapper : IVariableNumberRepresentationMapper
    {
        /// <summary>
        /// Writes SourceValue together with the source unit's id, so the value stays in the unit it
        /// was entered in.
        /// </summary>
        public CardModel.SetupModel.VariableNumberRepresentation Map(VariableNumber variableNumber)
        {
            if (variableNumber == null)
            {
                return null;
            }
            // SourceUnitOfMeasure and Representation are dereferenced without checks, so both must
            // be set on a non-null input.
            return new CardModel.SetupModel.VariableNumberRepresentation
            {
                SourceUnit = variableNumber.SourceUnitOfMeasure.DomainID,
                Value = variableNumber.SourceValue,
                Representation = variableNumber.Representation.DomainId
            };
        }

        public CardModel.SetupModel.VariableNumberRepresentation MapToVariableNumberRepresentation(VariableNumberRepresentation variableNumber)
        {
            if (variableNumber == null)
            {
                return null;
            }
            // Field-for-field copy; no lookup or conversion takes place.
            return new CardModel.SetupModel.VariableNumberRepresentation
            {
                SourceUnit = variableNumber.SourceUnit,
                Value = variableNumber.Value,
                Representation = variableNumber.Representation
            };
        }
    }
}
