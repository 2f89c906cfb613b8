/*
 * Produces card-model DefinedValueRepresentation values in two ways. From a DefinedTypeValue it
 * takes the domain ids of its enumeration member and its representation. From a setup-model
 * representation it copies Value and Representation straight across. Both overloads return null
 * for null input.
 */
using DefinedValueRepresentation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.DefinedValueRepresentation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.Representation.RepresentationSystem;
    using ComDvr =  RallaRia.CommonDataFramework.ObjectModel.Setup.DefinedValueRepresentation;

    public class DefinedValueRepresentationMapper : IDefinedValueRepresentationMapper
    {
        public DefinedValueRepresentation Map(DefinedTypeValue definedTypeValue)
        {
            // A DefinedTypeValue without an enumeration member is treated like null input and
            // yields null.
            if (definedTypeValue?.EnumerationMember == null)
                return null;

            return new DefinedValueRepresentation
            {
                Value = (definedTypeValue.EnumerationMember)?.DomainId,
                Representation = definedTypeValue.Representation.DomainId
            };
        }

        public DefinedValueRepresentation Map(ComDvr definedValueRepresentation)
        {
            if (definedValueRepresentation == null)
                return null;

            return new DefinedValueRepresentation
            {
                Value = definedValueRepresentation.Value,
                Representation = definedValueRepresentation.Representation
            };
        }
    }
}
