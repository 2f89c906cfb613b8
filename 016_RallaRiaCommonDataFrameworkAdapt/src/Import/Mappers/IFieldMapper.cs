/*
 * Declares conversion of ADAPT fields into field objects, as a list under a given Context or one
 * at a time, with the catalog passed to both.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFieldMapper
    {
        List<Field> Map(AdaptApplicationDataModel.ADM.Catalog catalog, List<AdaptApplicationDataModel.Logistics.Field> fields, Context isSetupOrDoc);
        Field Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.Logistics.Field fields);
    }
}
