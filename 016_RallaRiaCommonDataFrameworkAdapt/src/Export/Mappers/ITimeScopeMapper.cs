/*
 * Declares one call that builds an ADAPT TimeScope from a nullable DateTime, the Catalog and a
 * DateContextEnum; here JOD aliases ADAPT Common.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using JOD = AgGateway.ADAPT.ApplicationDataModel.Common;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface ITimeScopeMapper {
        JOD.TimeScope Map(DateTime? dateTime, Catalog catalog, JOD.DateContextEnum dateContext);
    }
}
