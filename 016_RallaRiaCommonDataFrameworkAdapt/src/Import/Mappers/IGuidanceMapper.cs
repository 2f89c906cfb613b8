/*
 * Declares building one Guidance object from the ADAPT catalog and the list of fields already
 * mapped on the import side.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IGuidanceMapper
    {
        Guidance Map(AdaptApplicationDataModel.ADM.Catalog catalog, List<Field> fields);
    }
}
