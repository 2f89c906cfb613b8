/*
 * Turns a card-model defined value representation into one of two object-model forms. One is a
 * DefinedTypeValue built through its constructor; the other is an object-model
 * DefinedValueRepresentation built by setting its properties. Both methods copy the same
 * Representation and Value pair and follow the same null rule.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;
using DefinedValueRepresentation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.DefinedValueRepresentation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class DefinedValueRepresentationMapper : IDefinedValueRepresentationMapper
    {
        public DefinedTypeValue Map(DefinedValueRepresentation definedValueRepresentation)
        {
            // A null argument or a null Representation gives null, so no result is built without a
            // representation; Value alone is never checked.
            if (definedValueRepresentation?.Representation == null)
            {
                return null;
            }

            return new DefinedTypeValue(definedValueRepresentation.Representation, definedValueRepresentation.Value);
        }

        /// <summary>
        /// Here the parameter type DefinedValueRepresentation is the card-model type named by the
        /// alias, while the return type is spelled out in full as the object-model type.
        /// </summary>
        public CommonDataFramework.ObjectModel.Setup.DefinedValueRepresentation MaptoComDefinedValueRepresentation(
            DefinedValueRepresentation definedValueRepresentation)
        {
            if (definedValueRepresentation?.Representation == null)
            {
                return null;
            }

            return new CommonDataFramework.ObjectModel.Setup.DefinedValueRepresentation()
            {
                Representation = definedValueRepresentation.Representation,
                Value = definedValueRepresentation.Value,
            };
        }
    }
}
