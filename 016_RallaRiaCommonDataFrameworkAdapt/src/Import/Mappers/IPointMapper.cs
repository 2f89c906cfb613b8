/*
 * Declares conversion of ADAPT shape points into setup points, one point at a time or a list into
 * a list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IPointMapper
    {
        Point Map(AdaptApplicationDataModel.Shapes.Point point);

        List<Point> Map(List<AdaptApplicationDataModel.Shapes.Point> point);
    }
}
