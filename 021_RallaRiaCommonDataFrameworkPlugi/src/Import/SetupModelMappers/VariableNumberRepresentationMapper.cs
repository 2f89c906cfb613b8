/*
 * Turns card-model variable number representations into either VariableNumber objects or new
 * VariableNumberRepresentation copies, and also builds a VariableNumber from a separate domain id,
 * unit and value. Each method returns null instead of an object when its key input is missing.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class VariableNumberRepresentationMapper : IVariableNumberRepresentationMapper
    {
        public VariableNumber Map(CardModel.SetupModel.VariableNumberRepresentation variableNumberRepresentation)
        {
            // Both the input and its Representation must be non-null; an input without a
            // representation maps to null.
            return variableNumberRepresentation?.Representation != null 
                ? new VariableNumber(variableNumberRepresentation.Representation, variableNumberRepresentation.SourceUnit, variableNumberRepresentation.Value) 
                : null;
        }

        public VariableNumberRepresentation MapToVariableNumberRepresentation(CardModel.SetupModel.VariableNumberRepresentation variableNumberRepresentation)
        {
            return variableNumberRepresentation?.Representation == null 
                ? null 
                : new VariableNumberRepresentation()
                  { 
                      Representation = variableNumberRepresentation.Representation,
                      SourceUnit = variableNumberRepresentation.SourceUnit,
                      Value = variableNumberRepresentation.Value
                  };
        }

        public VariableNumber Map(string domainId, string uom, double value)
        {
            // Only the unit is checked. For example, a call with uom "" returns null, while a call
            // with a null domainId still produces an object.
            return string.IsNullOrEmpty(uom) 
                ? null 
                : new VariableNumber(domainId, uom, value);
        }
    }
}
