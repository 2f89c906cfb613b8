/*
 * Declares conversion of a list of ADAPT guidance groups into curved tracked lines, using the
 * catalog and already mapped fields as extra input.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ICurvedTrackedLineMapper
    {
        List<CurvedTrackedLine> Map(List<AdaptApplicationDataModel.Guidance.GuidanceGroup> guidanceGroup, AdaptApplicationDataModel.ADM.Catalog catalog,
            List<Field> fields);
    }
}
