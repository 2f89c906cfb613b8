/*
 * Declares one call that returns ADAPT Prescription objects for a list of JOD.Prescription, given
 * an ADAPT Field and the Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IPrescriptionMapper {
        List<Prescription> Map(List<JOD.Prescription> prescriptions, Field field, Catalog catalog);
    }
}
