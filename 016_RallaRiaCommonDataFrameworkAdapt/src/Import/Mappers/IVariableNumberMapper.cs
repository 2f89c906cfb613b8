/*
 * Declares conversion into VariableNumber from ADAPT representation values, optionally with a
 * caller-chosen VariableRepresentation, and from an external variable number representation type.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IVariableNumberMapper
    {
        /// <summary>
        /// An argument statically typed as NumericRepresentationValue binds here rather than to the
        /// RepresentationValue overload.
        /// </summary>
        VariableNumber Map(AdaptApplicationDataModel.Representations.NumericRepresentationValue value);
        VariableNumber Map(AdaptApplicationDataModel.Representations.NumericRepresentationValue value, VariableRepresentation representation);
        VariableNumber Map(AdaptApplicationDataModel.Representations.RepresentationValue value);

        VariableNumber Map(com.welvelia.galvotix.data.VariableNumberRepresentation value);
    }
}
