/*
 * Yields a DefinedTypeValue from a VariableNumber lateral offset together with a DefinedTypeValue
 * offset type.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface ILateralOffsetTypeMapper
    {
        DefinedTypeValue Map(VariableNumber lateralOffset, DefinedTypeValue lateralOffsetType);
    }
}
