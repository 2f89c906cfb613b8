/*
 * Turns object-model Geometry values into GeoJson AB curves, adaptive curves or flags.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IGeometryMapper
    {
        GeoJsonABCurve Map(List<ObjectModel.Setup.Geometry> geometrys);
        GeoJsonAdaptiveCurve MapAdaptiveCurve(List<ObjectModel.Setup.Geometry> geometrys);
        /// <summary>
        /// A single geometry gives a GeoJsonFlag of one FlagShape, while the list overload wraps a
        /// List of FlagShape.
        /// </summary>
        GeoJsonFlag<FlagShape> MapGeoJsonFlag(ObjectModel.Setup.Geometry geometry);
        GeoJsonFlag<List<FlagShape>> MapGeoJsonFlag(List<ObjectModel.Setup.Geometry> geometries);
    }
}
