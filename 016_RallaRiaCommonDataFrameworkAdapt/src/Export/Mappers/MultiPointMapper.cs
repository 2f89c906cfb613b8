/*
 * Converts a source multi-point into an ADAPT multi-point by passing its point list to the point
 * mapper.
 */
using System.Linq;
using ADMShapes = AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRiaShapes = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MultiPointMapper : IMultiPointMapper
    {
        private readonly IPointMapper _pointMapper;

        public MultiPointMapper()
            : this(new PointMapper())
        {
        }

        public MultiPointMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        public ADMShapes.MultiPoint Map(RallaRiaShapes.MultiPoint multiPoint)
        {
            // Only the point list is null-checked here. The multi-point itself is dereferenced, so
            // it must not be null. A null or empty point list gives null.
            if (multiPoint.Points == null || !multiPoint.Points.Any())
            {
                return null;
            }

            var multiPointMapper = new ADMShapes.MultiPoint
                                   {
                                       Points = _pointMapper.Map(multiPoint.Points)
                                   };
            return multiPointMapper;
        }
    }
}
