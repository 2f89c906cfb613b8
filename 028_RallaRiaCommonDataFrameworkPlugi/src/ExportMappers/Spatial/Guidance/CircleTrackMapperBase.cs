/*
 * Converts circle tracks into export circle tracks, gated by the guidance license. The list method
 * returns an empty list for null or empty input before the license is checked, so an unlicensed
 * call with nothing to map does not throw. Each track then goes through the per-track Map. That
 * step maps the center point and, for flipped tracks, swaps the roles of radius offset and radial
 * shift. It then creates the track through the factory, copies the common entity data and attaches
 * any tram line attributes. Any exception thrown while mapping one track is wrapped in an
 * EntityMappingException that carries the track's id, its name and the circle track entity type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public class CircleTrackMapperBase : ICircleTrackMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IPointMapper _pointMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly LicenseManager _licenseManager;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Convenience constructor that builds default point, tram line and entity mappers around
        /// the same factory.
        /// </summary>
        public CircleTrackMapperBase(IRcdModelFactory factory) : this(factory, new PointMapper(factory), new TramLineAttributeMapper(factory), new EntityMapper())
        {
        }

        public CircleTrackMapperBase(IRcdModelFactory factory, IPointMapper pointMapper, ITramLineAttributeMapper tramLineAttributeMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _pointMapper = pointMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _entityMapper = entityMapper;
            // The license manager cannot be injected and is always taken from the static Instance.
            _licenseManager = LicenseManager.Instance;
        }

        public virtual IList<ICircleTrack> Map(IList<CircleTrack> cdfCircleTracks)
        {
            if (cdfCircleTracks == null || !cdfCircleTracks.Any())
            {
                return new List<ICircleTrack>();
            }

            // With at least one track and no guidance license, nothing is mapped and
            // LicenseRequiredException is thrown.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Guidance))
            {
                throw new LicenseRequiredException(LicenseFeature.Guidance);
            }

            return cdfCircleTracks.Select(Map).ToList();
        }

        /// <summary>
        /// Protected and virtual so a subclass can change per-track mapping; the list overload
        /// reaches it through the Select method group.
        /// </summary>
        protected virtual ICircleTrack Map(CircleTrack cdfCircleTrack)
        {
            try
            {
                var point = _pointMapper.MapPoint(cdfCircleTrack.CenterPoint);
                var saveMethod = cdfCircleTrack.SaveMethod;

                var radiusOffset = cdfCircleTrack.RadiusOffset;
                var radialHeading = cdfCircleTrack.RadialHeading;
                var radialShift = cdfCircleTrack.RadialShift;

                // Flipping exchanges the two distances. For example, a radius offset of 10 m with
                // a radial shift of 3 m becomes a radial shift of 10 m, written in the shift's
                // unit, and a radius offset of 7 m.
                if (cdfCircleTrack.IsFlipped)
                {
                    radiusOffset.SetTarget(cdfCircleTrack.RadialShift.SourceUnitOfMeasure);
                    radialShift = new VariableNumber(cdfCircleTrack.RadialShift.Representation, cdfCircleTrack.RadialShift.SourceUnitOfMeasure, radiusOffset.TargetValue);

                    double radialOffset = GetRadialOffsetValue(cdfCircleTrack);
                    radiusOffset = new VariableNumber(cdfCircleTrack.RadiusOffset.Representation, cdfCircleTrack.RadiusOffset.SourceUnitOfMeasure, radialOffset);
                }

                var eicCircleTrack = _factory.CreateCircleTrack(
                    cdfCircleTrack.Id,
                    NameSanitizer.Clean(cdfCircleTrack.Name),
                    point,
                    saveMethod,
                    radiusOffset,
                    radialHeading,
                    radialShift
                    );

                // Entity data is copied onto the already created track, so this must follow the
                // factory call.
                _entityMapper.Map(cdfCircleTrack, eicCircleTrack);

                // When tram line attributes are null, the created track's TramLineAttribute is
                // left as the factory made it.
                if (cdfCircleTrack.TramLineAttributes != null)
                {
                    eicCircleTrack.TramLineAttribute = _tramLineAttributeMapper.Map(cdfCircleTrack.TramLineAttributes);
                }

                return eicCircleTrack;
            }
            catch (Exception e)
            {
                throw new EntityMappingException(cdfCircleTrack.Id.ToString(), cdfCircleTrack.Name, EntityType.Circletrack, e.Message, e);
            }
        }

        /// <summary>
        /// Converts the radial shift into the radius offset's unit and subtracts it from the radius
        /// offset's source value. For example, an offset of 10 m and a shift of 300 cm gives 10 − 3
        /// = 7.
        /// </summary>
        private static double GetRadialOffsetValue(CircleTrack cdfCircleTrack)
        {
            var radialShift = cdfCircleTrack.RadialShift;

            radialShift.SetTarget(cdfCircleTrack.RadiusOffset.SourceUnitOfMeasure);

            return cdfCircleTrack.RadiusOffset.SourceValue - radialShift.TargetValue;
        }
    }
}
