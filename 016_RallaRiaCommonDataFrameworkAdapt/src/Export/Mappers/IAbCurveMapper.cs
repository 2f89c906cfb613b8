/*
 * Declares building an ADAPT AbCurve from a setup ABCurve, from a CurvedTrackedLine, or from a
 * MultiPoint with a CurvedTrackedLine, each taking a Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IAbCurveMapper
    {
        AbCurve Map(ABCurve cdfCurve, Catalog catalog);
        AbCurve Map(MultiPoint multiPoint, CurvedTrackedLine cdfCurvedTrackedLine, Catalog catalog);
        AbCurve Map(CurvedTrackedLine cdfCurvedTrackedLine, Catalog catalog);
    }
}
