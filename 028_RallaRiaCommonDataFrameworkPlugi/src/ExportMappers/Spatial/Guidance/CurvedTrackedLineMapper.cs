/*
 * Converts curved tracked lines into export curved track lines. The list method returns an empty
 * list for null or empty input, checks the guidance license, skips lines without a geometry
 * collection and maps the rest. Each line gets its MBR and reference point mapped, zero arc-degree
 * defaults for missing east and north shifts, and a unique name. It is then created by the
 * factory, receives entity data, a polyline geometry type and any signal type, and finally gets
 * its shape layer and field id. A failure on any line is wrapped in an EntityMappingException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using GeometryType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.GeometryType;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public class CurvedTrackedLineMapper : ICurvedTrackedLineMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IPointMapper _pointMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly ICurvedTrackLineShapeLayerMapper _curvedTrackLineShapeLayerMapper;
        private readonly LicenseManager _licenseManager;
        private readonly IEntityMapper _entityMapper;
        private readonly IUniqueNameFinder _uniqueNameFinder;

        /// <summary>
        /// Only the shape layer mapper comes from the mapper factory; the other collaborators are
        /// built here with defaults.
        /// </summary>
        public CurvedTrackedLineMapper(IRcdModelFactory factory, IMapperFactory mapperFactory)
            : this(factory, new PointMapper(factory), new MbrMapper(factory), mapperFactory.CreateCurvedTrackShapeLayerMapper(), new EntityMapper(), new UniqueNameFinder())
        {
        }

        public CurvedTrackedLineMapper(IRcdModelFactory factory, IPointMapper pointMapper, IMbrMapper mbrMapper, ICurvedTrackLineShapeLayerMapper curvedTrackLineShapeLayerMapper, IEntityMapper entityMapper, IUniqueNameFinder uniqueNameFinder)
        {
            _factory = factory;
            _pointMapper = pointMapper;
            _mbrMapper = mbrMapper;
            _curvedTrackLineShapeLayerMapper = curvedTrackLineShapeLayerMapper;
            _entityMapper = entityMapper;
            _uniqueNameFinder = uniqueNameFinder;
            _licenseManager = LicenseManager.Instance;
        }

        public IList<ICurvedTrackLine> Map(IList<CurvedTrackedLine> cdfCurvedTrackedLines)
        {
            if (cdfCurvedTrackedLines == null || !cdfCurvedTrackedLines.Any())
            {
                return new List<ICurvedTrackLine>();
            }

            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Guidance))
            {
                throw new LicenseRequiredException(LicenseFeature.Guidance);
            }

            // Lines with a null GeometryCollection are dropped without error, so the result can be
            // shorter than the input.
            return
                cdfCurvedTrackedLines.Where(c => c.GeometryCollection != null)
                    .Select(CreateCurvedTrackLine)
                    .ToList();
        }

        private ICurvedTrackLine CreateCurvedTrackLine(CurvedTrackedLine cdfCurvedTrackedLine)
        {
            try
            {
                var eicMbr = _mbrMapper.Map(cdfCurvedTrackedLine.Mbr);
                var refPoint = MapReferencePoint(cdfCurvedTrackedLine);

                // A missing shift component becomes a zero shift in the unit stored under
                // "arcdeg".
                var eastShift = cdfCurvedTrackedLine.EastShiftComponent
                    ?? new VariableNumber(RepresentationInstanceList.vrEastShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], 0);

                var northShift = cdfCurvedTrackedLine.NorthShiftComponent
                                 ?? new VariableNumber(RepresentationInstanceList.vrNorthShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], 0);

                // The export name comes from the unique name finder, while the exception below
                // reports the line's own Name.
                var name = _uniqueNameFinder.FindUniqueName(cdfCurvedTrackedLine);
                var id = cdfCurvedTrackedLine.Id;

                // The name is cleaned before CreateEicCurvedTrackLine checks it for null or empty.
                var eicCurvedTrackLine = CreateEicCurvedTrackLine(id, eicMbr, refPoint, eastShift, northShift, NameSanitizer.Clean(name));

                _entityMapper.Map(cdfCurvedTrackedLine, eicCurvedTrackLine);

                eicCurvedTrackLine.GeometryType = GeometryType.POLYLINE;

                if (cdfCurvedTrackedLine.SignalType != null)
                {
                    eicCurvedTrackLine.SignalType = cdfCurvedTrackedLine.SignalType;
                }

                // The shape layer mapper reads RefPoint from the created line and attaches Slope
                // to it, so this call has to come after creation.
                eicCurvedTrackLine.ShapeLayer = _curvedTrackLineShapeLayerMapper.Map(cdfCurvedTrackedLine.GeometryCollection, eicCurvedTrackLine);
                // With no tagged entity, FieldID keeps the value the factory gave it.
                if (cdfCurvedTrackedLine.TaggedEntity != null)
                {
                    eicCurvedTrackLine.FieldID = cdfCurvedTrackedLine.TaggedEntity.Id;
                }

                return eicCurvedTrackLine;
            }
            catch (Exception e)
            {
                throw new EntityMappingException(cdfCurvedTrackedLine.Id.ToString(), cdfCurvedTrackedLine.Name, EntityType.Abline, e.Message, e);
            }
        }

        /// <summary>
        /// When the name is null or empty, the factory overload that takes no name is used.
        /// </summary>
        private ICurvedTrackLine CreateEicCurvedTrackLine(Guid id, IMBR eicMbr, ISpatialPoint refPoint, VariableNumber eastShift, VariableNumber northShift, string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                return _factory.CreateCurvedTrackLine(id, eicMbr, refPoint, eastShift, northShift, name);
            }

            return _factory.CreateCurvedTrackLine(id, eicMbr, refPoint, eastShift, northShift);
        }

        private ISpatialPoint MapReferencePoint(CurvedTrackedLine curvedTracked)
        {
            // Only the source values are read, and they are passed longitude first, then latitude.
            double longitude = curvedTracked.ReferenceLongitude.SourceValue;
            double latitude = curvedTracked.ReferenceLatitude.SourceValue;

            return _pointMapper.MapSpatial(longitude, latitude);
        }
    }
}
