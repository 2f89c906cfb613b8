/*
 * Declares deriving the prescription layers of one ADAPT field, with the catalog passed alongside
 * the field; one field may yield several layers.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IPrescriptionMapper
    {
        List<PrescriptionLayer> Map(AdaptApplicationDataModel.Logistics.Field adaptField, AdaptApplicationDataModel.ADM.Catalog catalog);
    }
}
