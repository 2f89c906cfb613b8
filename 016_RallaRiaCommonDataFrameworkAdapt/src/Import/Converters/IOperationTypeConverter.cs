/*
 * Declares one call that produces a CDF.OperationType from an ADAPT OperationTypeEnum, with a list
 * of CDF.WorkingData also supplied.
 */
using CDF = RallaRia.CommonDataFramework.ObjectModel.Log;
using JAD = AgGateway.ADAPT.ApplicationDataModel.Common;
using System.Collections.Generic;




namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters {
    public interface IOperationTypeConverter {
        CDF.OperationType Convert(JAD.OperationTypeEnum operationType, List<CDF.WorkingData> workingDatas);
    }
}
