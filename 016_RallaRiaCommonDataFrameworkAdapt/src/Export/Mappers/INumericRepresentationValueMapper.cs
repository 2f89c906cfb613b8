/*
 * Declares one call that builds an ADAPT NumericRepresentationValue from a VariableNumber; here
 * JOD aliases the RepresentationSystem namespace, not Setup.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using JOD = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface INumericRepresentationValueMapper {
        NumericRepresentationValue Map(JOD.VariableNumber varNumber);
    }
}
