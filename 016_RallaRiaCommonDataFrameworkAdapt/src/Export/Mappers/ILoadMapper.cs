/*
 * Declares one call that makes an ADAPT Load from a CDF.Load and a session context Guid.
 */
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Log;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface ILoadMapper {
        Load Map(CDF.Load cdfLoad, Guid sessionContextId);
    }
}
