/*
 * Declares overloads that turn GeoJson AB curves, adaptive curves, boundaries or flags into lists
 * of Setup Geometry.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IGeometryMapper
    {
        List<Setup.Geometry> Map(GeoJsonABCurve geoJsonAbCurve);
        List<Setup.Geometry> Map(GeoJsonAdaptiveCurve geoJsonAdaptiveCurve);
        List<Setup.Geometry> Map(GeoJsonBoundary geoJsonBoundary);
        /// <summary>
        /// Generic over the flag's type parameter, so a GeoJsonFlag of any T can be passed.
        /// </summary>
        List<Setup.Geometry> Map<T>(GeoJsonFlag<T> geoJsonFlag);
    }
}
