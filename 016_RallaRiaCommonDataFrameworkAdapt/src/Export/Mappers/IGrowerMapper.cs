/*
 * Declares mapping of JOD.Client objects to ADAPT Grower objects, one at a time or as a list, with
 * each call taking the Catalog and a Context value.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IGrowerMapper {
        List<Grower> Map(List<JOD.Client> clients, Catalog catalog, Context isSetupOrDoc);
        Grower Map(JOD.Client client, Catalog catalog, Context isSetupOrDoc);
    }
}
