/*
 * Declares two conversions of a DefinedValueRepresentation, one to a DefinedTypeValue and one to
 * the Setup DefinedValueRepresentation.
 */
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IDefinedValueRepresentationMapper
    {
        DefinedTypeValue Map(DefinedValueRepresentation definedValueRepresentation);

        /// <summary>
        /// Returns the Setup DefinedValueRepresentation, whereas Map returns a DefinedTypeValue
        /// from the representation system.
        /// </summary>
        Setup.DefinedValueRepresentation MaptoComDefinedValueRepresentation(DefinedValueRepresentation definedValueRepresentation);
    }
}
