/*
 * Declares one call that turns a list of CDF.Geometry into a list of ADAPT ShapeLookup objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using System.Collections.Generic;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IShapeLookupMapper {
        List<ShapeLookup> Map(List<CDF.Geometry> geometry);  
    }
}
