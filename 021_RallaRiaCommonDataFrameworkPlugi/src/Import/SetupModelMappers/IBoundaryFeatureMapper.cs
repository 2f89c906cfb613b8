/*
 * Declares a contract that turns a GeoJsonBoundary into a list of Setup BoundaryFeature.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IBoundaryFeatureMapper
    {
        /// <summary>
        /// A single boundary yields a list, so one GeoJsonBoundary can map to several features.
        /// </summary>
        List<Setup.BoundaryFeature> Map(GeoJsonBoundary geoJsonBoundary);
    }
}
