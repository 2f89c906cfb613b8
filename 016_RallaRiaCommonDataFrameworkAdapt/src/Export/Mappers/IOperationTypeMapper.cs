/*
 * Declares mapping to ADAPT OperationTypeEnum from either a RepresentationSystem DefinedTypeValue
 * or a JOL.OperationType.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using JOD = RallaRia.Representation.RepresentationSystem;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;




namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IOperationTypeMapper {
        OperationTypeEnum Map(JOD.DefinedTypeValue operationType);
        OperationTypeEnum Map(JOL.OperationType operationType);
    }
}
