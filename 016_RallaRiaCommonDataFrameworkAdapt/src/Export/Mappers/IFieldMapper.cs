/*
 * Declares mapping of Setup fields to ADAPT Field objects in two ways: a bulk call that draws
 * fields from an ISetupModel, and a single-field call that still takes the setup model.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Field = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IFieldMapper {
        List<Field> Map(ISetupModel setupModel, Catalog catalog, Context isSetupOrDoc);
        Field Map(JOD.Field field, Catalog catalog, Context isSetupOrDoc, ISetupModel setupModel);
    }
}
