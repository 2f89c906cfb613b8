/*
 * Converts a source multi-point line into an ADAPT multi-point by passing its points to the point
 * mapper.
 */
using System.Linq;
using ADMShapes = AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRiaShapes = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MultiPointLineMapper : IMultiPointLineMapper
    {
        private readonly IPointMapper _pointMapper;

        public MultiPointLineMapper()
            : this(new PointMapper())
        {
        }

        public MultiPointLineMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        public ADMShapes.MultiPoint Map(RallaRiaShapes.MultiPointLine multiPointLine)
        {
            // A null line, a null point list or an empty point list all give null rather than an
            // empty multi-point, so callers must handle null.
            if (multiPointLine?.Points == null || !multiPointLine.Points.Any())
            {
                return null;
            }

            var multiPointMapper = new ADMShapes.MultiPoint
                                   {
                                       Points = _pointMapper.Map(multiPointLine.Points)
                                   };
            return multiPointMapper;
        }
    }
}
