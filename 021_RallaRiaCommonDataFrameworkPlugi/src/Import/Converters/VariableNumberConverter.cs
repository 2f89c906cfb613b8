/*
 * Builds a VariableNumber from a nullable value, a representation and a unit, returning null when
 * any of the three is missing instead of constructing a partial number.
 */
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters
{
    public static class VariableNumberConverter
    {
        public static VariableNumber Convert(double? value, VariableRepresentation representation, UnitOfMeasure uom)
        {
            if (!value.HasValue || representation == null || uom == null)
            {
                return null;
            }

            return new VariableNumber(representation, uom, value.Value);
        }
    }
}
