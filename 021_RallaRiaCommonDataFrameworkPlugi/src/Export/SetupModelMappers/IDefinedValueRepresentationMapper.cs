/*
 * Produces a card-model DefinedValueRepresentation from either a representation-system
 * DefinedTypeValue or an object-model DefinedValueRepresentation; overload resolution picks the
 * path by argument type.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IDefinedValueRepresentationMapper
    {
        DefinedValueRepresentation Map(DefinedTypeValue definedTypeValue);

        DefinedValueRepresentation Map(ObjectModel.Setup.DefinedValueRepresentation definedValueRepresentation);
    }
}
