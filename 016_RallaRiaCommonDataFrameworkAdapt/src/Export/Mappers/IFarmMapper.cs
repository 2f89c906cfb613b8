/*
 * Declares mapping of JOD.Farm instances, singly or as a list, into ADAPT Farm objects, with each
 * call receiving the Catalog and a Context value.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IFarmMapper {
        List<Farm> Map(List<JOD.Farm> farms, Catalog catalog, Context isSetupOrDoc);
        Farm Map(JOD.Farm farm, Catalog catalog, Context isSetupOrDoc);
        /// <summary>
        /// A JOD.Client, not only a farm, can also yield a Farm.
        /// </summary>
        Farm Map(JOD.Client cdfClient, Catalog catalog, Context isSetupOrDoc);
    }
}
