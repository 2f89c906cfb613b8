/*
 * Declares how ADAPT time scopes yield a nullable DateTime for a given date context, from a list
 * or from one scope, so callers must handle a null result.
 */
using System;
using System.Collections.Generic;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IDateTimeMapper
    {
        DateTime? Map(List<AdaptApplicationDataModel.Common.TimeScope> timeScopes, AdaptApplicationDataModel.Common.DateContextEnum dateContext);
        DateTime? Map(AdaptApplicationDataModel.Common.TimeScope timeStamp, AdaptApplicationDataModel.Common.DateContextEnum dateContext);
    }
}
