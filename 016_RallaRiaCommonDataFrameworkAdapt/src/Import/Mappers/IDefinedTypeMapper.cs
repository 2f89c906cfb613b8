/*
 * Declares conversion of ADAPT representation values into DefinedTypeValue instances; an argument
 * statically typed as EnumeratedValue binds to the second overload at compile time.
 */
using RallaRia.Representation.RepresentationSystem;
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using AdaptRepSystem = AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IDefinedTypeMapper
    {
        DefinedTypeValue Map(AdaptRepSystem.RepresentationValue value);

        DefinedTypeValue Map(AgGateway.ADAPT.ApplicationDataModel.Representations.EnumeratedValue enumeratedValue);
    }
}
