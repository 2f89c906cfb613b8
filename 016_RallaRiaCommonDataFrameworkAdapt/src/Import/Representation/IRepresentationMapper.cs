/*
 * Declares two overloads that convert ADAPT enumerated representations into defined
 * representations and numeric representations into variable representations during import.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Representation
{
    public interface IRepresentationMapper
    {
        DefinedRepresentation Map(EnumeratedRepresentation representation);

        VariableRepresentation Map(NumericRepresentation representation);
    }
}
