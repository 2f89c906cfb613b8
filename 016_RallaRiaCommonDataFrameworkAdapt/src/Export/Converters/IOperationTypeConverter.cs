/*
 * Declares conversion of a log OperationType, passed as workingFunctionType, into ADAPT's common
 * OperationTypeEnum.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public interface IOperationTypeConverter
    {
        OperationTypeEnum Convert(OperationType workingFunctionType);
    }
}
