/*
 * Converts framework AB curves into RCD AB curve models for export. Map rejects the whole batch
 * unless the license feature is available, runs each curve through CreateABCurve, and keeps only
 * the results that end up with a shape layer. CreateABCurve has the factory build the model from
 * the mapped points, bounding rectangle, heading and shift values. It then copies common entity
 * data and the optional attributes, and finally hands the geometry to the shape layer mapper,
 * which reads the model's A point. Any failure on a curve is rethrown as an EntityMappingException
 * carrying its id and name, and this stops the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using EntityMapper = RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup.EntityMapper;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public class ABCurveMapper : IABCurveMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IABCurveShapeLayerMapper _shapeLayerMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly LicenseManager _licenseManager;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Builds default collaborators that share the given factory, while the license manager is
        /// always the process-wide instance.
        /// </summary>
        public ABCurveMapper(IRcdModelFactory factory)
            : this(factory, new ABCurveShapeLayerMapper(), new PointMapper(factory), new MbrMapper(factory),
                new EntityMapper())
        {
        }

        public ABCurveMapper(IRcdModelFactory factory, IABCurveShapeLayerMapper shapeLayerMapper,
            IPointMapper pointMapper, IMbrMapper mbrMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _shapeLayerMapper = shapeLayerMapper;
            _pointMapper = pointMapper;
            _mbrMapper = mbrMapper;
            _entityMapper = entityMapper;
            _licenseManager = LicenseManager.Instance;
        }

        public IList<IABCurve> Map(IList<ABCurve> abCurves)
        {
            // Null or empty input returns an empty list before the license check, so exporting
            // nothing needs no license.
            if (abCurves == null || !abCurves.Any())
            {
                return new List<IABCurve>();
            }

            // Without the feature the whole batch fails, not individual curves.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.EngineersInterfaceCheck))
            {
                throw new LicenseRequiredException(LicenseFeature.EngineersInterfaceCheck);
            }

            // Curves without a shape layer are dropped silently; within CreateABCurve the layer is
            // assigned only when the source has a geometry collection. ToList forces the Select,
            // so the first failing curve aborts all the rest.
            return abCurves.Select(CreateABCurve)
                .Where(
                    eicABcurve => eicABcurve.ShapeLayer != null)
                .ToList();
        }

        private IABCurve CreateABCurve(ABCurve cdfCurve)
        {
            try
            {
                // The returned curve replaces the parameter, so once this succeeds the catch block
                // reports the id and name of the cleaned curve.
                cdfCurve = cdfCurve.RemoveDuplicateAPoints();

                ISpatialPoint aPoint = _pointMapper.MapSpatial(cdfCurve.APoint);
                ISpatialPoint bPoint = _pointMapper.MapSpatial(cdfCurve.BPoint);
                IMBR mbr = _mbrMapper.Map(cdfCurve.Mbr);
                VariableNumber headingNumber = cdfCurve.Heading;
                // Missing shift components default to zero inches, so the factory always receives
                // a value.
                VariableNumber eastShiftNumber = cdfCurve.EastShiftComponent ?? new VariableNumber(
                                                     RepresentationInstanceList.vrEastShiftComponent,
                                                     UnitSystemManager.Instance.UnitOfMeasures["in"], 0);
                VariableNumber northShiftNumber = cdfCurve.NorthShiftComponent ?? new VariableNumber(
                                                      RepresentationInstanceList.vrNorthShiftComponent,
                                                      UnitSystemManager.Instance.UnitOfMeasures["in"], 0);

                // The name is sanitized before creation, while the id is passed through unchanged.
                IABCurve eicABCurve = _factory.CreateABCurve(cdfCurve.Id, NameSanitizer.Clean(cdfCurve.Name), aPoint,
                    bPoint,
                    mbr, headingNumber, eastShiftNumber, northShiftNumber);
                _entityMapper.Map(cdfCurve, eicABCurve);

                // Zero or negative segment counts are not copied, which leaves whatever the
                // factory set.
                if (cdfCurve.NumberOfSegments > 0)
                {
                    eicABCurve.NumberOfSegments = cdfCurve.NumberOfSegments;
                }

                DefinedTypeValue signalType = cdfCurve.SignalType;
                {
                    if (signalType != null)
                    {
                        eicABCurve.SignalType = signalType;
                    }
                }

                if (cdfCurve.TramLineAttribute != null)
                {
                    eicABCurve.TramLineAttribute = _factory.CreateTramLineAttribute(
                        cdfCurve.TramLineAttribute.Offset,
                        cdfCurve.TramLineAttribute.Spacing);
                }

                // This runs after the factory call because the shape layer mapper reads the
                // model's A point to compute offsets and also sets the model's Slope.
                if (cdfCurve.GeometryCollection != null)
                {
                    eicABCurve.ShapeLayer = _shapeLayerMapper.Map(cdfCurve.GeometryCollection, eicABCurve);
                }

                // The field link is the tagged entity's id and stays unset when there is no tagged
                // entity.
                if (cdfCurve.TaggedEntity != null)
                {
                    eicABCurve.FieldID = cdfCurve.TaggedEntity.Id;
                }

                return eicABCurve;
            }
            catch (Exception e)
            {
                // Every exception, including those from collaborators, is wrapped with the entity
                // type and the original message, and the inner exception is kept.
                throw new EntityMappingException(cdfCurve.Id.ToString(), cdfCurve.Name, EntityType.ABCurve,
                    e.Message, e);
            }
        }
    }
}
