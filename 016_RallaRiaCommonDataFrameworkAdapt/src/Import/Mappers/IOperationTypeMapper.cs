/*
 * Declares translating an ADAPT operation type enum value into a DefinedTypeValue of the
 * representation system.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IOperationTypeMapper
    {
        DefinedTypeValue Map(AdaptApplicationDataModel.Common.OperationTypeEnum operationType);
    }
}
