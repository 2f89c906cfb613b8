/*
 * Declares conversion of a representation-system DefinedTypeValue into an ADAPT representations
 * EnumeratedValue.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IEnumeratedValueMapper
    {
        EnumeratedValue Map(DefinedTypeValue definedTypeValue);
    }
}
