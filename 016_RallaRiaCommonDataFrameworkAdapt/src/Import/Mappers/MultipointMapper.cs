/*
 * Converts ADAPT shapes (linear rings and multipoints) into the object model's MultiPoint. The
 * injected point mapper converts the points. For rings, the signal type comes from an optional GPS
 * source through SharedGuidanceMappers and the signal type converter. The list overload sends each
 * ring through the single-ring overload, which takes its Id from the ring via GetId, while another
 * overload uses an Id supplied by the caller.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;
using Shape = AgGateway.ADAPT.ApplicationDataModel.Shapes.Shape;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class MultipointMapper : IMultipointMapper
    {
        private readonly IPointMapper _pointMapper;
        private readonly ISignalTypeConverter _signalTypeConverter;

        /// <summary>
        /// Wires in a default PointMapper and SignalTypeConverter; the other constructor lets
        /// callers inject their own.
        /// </summary>
        public MultipointMapper()
            : this(new PointMapper(), new SignalTypeConverter())
        {
        }

        public MultipointMapper(IPointMapper pointMapper, ISignalTypeConverter signalTypeConverter)
        {
            _pointMapper = pointMapper;
            _signalTypeConverter = signalTypeConverter;
        }

        /// <summary>
        /// A null list gives null rather than an empty list, and null rings are dropped, so the
        /// result can be shorter than the input.
        /// </summary>
        public List<MultiPoint> Map(List<LinearRing> linearRings, GpsSource gpsSource = null)
        {
            return linearRings
                ?.Where(r => r != null)
                .Select(x => Map(x, gpsSource))
                .ToList();
        }

        public MultiPoint Map(LinearRing linearRing, GpsSource gpsSource = null)
        {
            if (linearRing == null)
                return null;
        
            return new MultiPoint
            {
                Id = GetId(linearRing),
                IdSpecified = true,
                Points = _pointMapper.Map(linearRing.Points),
                SignalType = SharedGuidanceMappers.GetSignalType(_signalTypeConverter, gpsSource)
            };
        }

        /// <summary>
        /// Works like the ring overload above but uses the caller's id as given, without the 255
        /// limit.
        /// </summary>
        public MultiPoint Map(LinearRing linearRing, int id, GpsSource gpsSource = null)
        {
            if (linearRing == null)
                return null;

            return new MultiPoint
            {
                Id = id,
                IdSpecified = true,
                Points = _pointMapper.Map(linearRing.Points),
                SignalType = SharedGuidanceMappers.GetSignalType(_signalTypeConverter, gpsSource)
            };
        }

        /// <summary>
        /// Sets only Points; Id and SignalType are left unset.
        /// </summary>
        public MultiPoint Map(AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPoint multiPoint)
        {
            return new MultiPoint
            {
                Points = _pointMapper.Map(multiPoint.Points)
            };
        }

        /// <summary>
        /// Keeps ring Ids up to 255 and turns larger ones into null; for example, 12 stays 12 while
        /// 300 becomes null.
        /// </summary>
        private static int? GetId(Shape linearRing)
        {
            return linearRing.Id <= 255 ? linearRing.Id : default(int?);
        }
    }
}
