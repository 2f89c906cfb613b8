/*
 * Declares conversion of several ADAPT shape sources into geometries: shape lookups, a
 * multipolygon, a raster reference layer, AB curves and a raster grid prescription.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IGeometryMapper
    {
        List<Geometry> Map(List<AdaptApplicationDataModel.ReferenceLayers.ShapeLookup> shapeLookups);

        /// <summary>
        /// Every overload returns a list, so one input may yield several geometries; here the GPS
        /// source defaults to null when omitted.
        /// </summary>
        List<Geometry> Map(AdaptApplicationDataModel.Shapes.MultiPolygon multiPolygon, AdaptApplicationDataModel.Logistics.GpsSource gpsSource = null);

        List<Geometry> Map(AdaptApplicationDataModel.ReferenceLayers.RasterReferenceLayer rasterReferenceLayer, AdaptApplicationDataModel.ADM.Catalog catalog);

        List<Geometry> Map(List<AdaptApplicationDataModel.Guidance.AbCurve> abCurves);

        List<Geometry> Map(AdaptApplicationDataModel.Prescriptions.RasterGridPrescription rasterGridPrescription);
    }
}
