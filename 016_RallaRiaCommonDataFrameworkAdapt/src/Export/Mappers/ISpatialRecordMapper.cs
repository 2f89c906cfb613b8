/*
 * Declares one call that turns a sequence of JOL.SpatialRow into ADAPT SpatialRecord objects,
 * given a start time, a sequence of ADAPT WorkingData and a list of ADAPT Product.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Products;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface ISpatialRecordMapper {
        IEnumerable<SpatialRecord> Map(IEnumerable<JOL.SpatialRow> spatialRows, DateTime startTime, 
                                       IEnumerable<WorkingData> adaptWorkingData, List<Product> products);
    }
}
