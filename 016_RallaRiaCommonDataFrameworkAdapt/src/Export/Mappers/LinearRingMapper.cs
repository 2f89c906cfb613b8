/*
 * Converts source multipoints into ADAPT linear rings, handing each point list to the point mapper
 * and copying the optional id.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class LinearRingMapper : ILinearRingMapper
    {
        private readonly IPointMapper _pointMapper;

        public LinearRingMapper()
            :this(new PointMapper())
        {
        }

        public LinearRingMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        public List<LinearRing> Map(List<MultiPoint> multiPoints)
        {
            // Unlike the null-returning mappers elsewhere, a null input list gives an empty list
            // here.
            if (multiPoints == null) return new List<LinearRing>();
            return multiPoints.Select(Map).ToList();
        }

        public LinearRing Map(MultiPoint multiPoint)
        {
            var linearRing = new LinearRing
            {
                Points = _pointMapper.Map(multiPoint.Points)                
            };

            // The id is copied only when the source has one; otherwise the ring keeps the Id it
            // was constructed with.
            if (multiPoint.Id.HasValue)
                linearRing.Id = multiPoint.Id.Value;
            return linearRing;
        }
    }
}
