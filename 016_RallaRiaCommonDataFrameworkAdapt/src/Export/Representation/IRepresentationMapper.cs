/*
 * Declares two overloads: a VariableRepresentation yields an ADAPT NumericRepresentation, and a
 * DefinedRepresentation yields an EnumeratedRepresentation. JOD aliases RepresentationSystem here.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using JOD = RallaRia.Representation.RepresentationSystem;




namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Representation {
    public interface IRepresentationMapper {
        NumericRepresentation Map(JOD.VariableRepresentation representation);
        EnumeratedRepresentation Map(JOD.DefinedRepresentation representation);
    }
}
