/*
 * Declares computing an MBR from several ADAPT shape types: a polygon, a list of line strings, a
 * multipolygon or a bounding box.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMbrMapper
    {
        MBR Map(ADM.Shapes.Polygon polygon);

        MBR Map(List<ADM.Shapes.LineString> lineStrings);

        MBR Map(ADM.Shapes.MultiPolygon multiPolygon);

        MBR Map(ADM.Shapes.BoundingBox boundingBox);
    }
}
