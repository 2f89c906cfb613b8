/*
 * Converts a list of source AB guidance curves into setup-model ABCurve objects and appends them
 * to the setup's guidance curve list. Map walks the list, AddAbCurve makes sure the Guidance
 * object and its curve list exist, and MapAbCurve fills each curve. The curve data comes from the
 * injected point, MBR, tram-line and spatial-layer mappers plus an internal EntityMapper. Shift
 * and heading values are converted with the setup model's unit-of-measure system.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    public class AbCurveMapper : IAbCurveMapper
    {
        private readonly IPointMapper _pointMapper;
        private readonly ISpatialLayerMapper _spatialLayerMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly EntityMapper _entityMapper;

		public AbCurveMapper()
            : this(new PointMapper(), new SpatialLayerMapper(), new TramLineAttributeMapper(), new MbrMapper())
		{
		}

        public AbCurveMapper(IPointMapper pointMapper, ISpatialLayerMapper spatialLayerMapper, ITramLineAttributeMapper tramLineAttributeMapper, IMbrMapper mbrMapper)
        {
            _pointMapper = pointMapper;
            _spatialLayerMapper = spatialLayerMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _mbrMapper = mbrMapper;
            // The entity mapper is always created here rather than injected, so one instance
            // serves every curve mapped through this object.
            _entityMapper = new EntityMapper();
        }

        public void Map(IList<IABCurve> eicAbCurves, ISetupModel cdfSetupModel)
        {
            // A null list means there is nothing to import, and the setup model is left untouched,
            // not even given a Guidance object.
            if (eicAbCurves == null)
            {
                return;
            }

            foreach (var abCurve in eicAbCurves)
            {
                AddAbCurve(abCurve, cdfSetupModel);
            }
        }

        private void AddAbCurve(IABCurve abCurve, ISetupModel setupModel)
        {
            // Guidance and its curve list are created only when the first curve arrives, so an
            // empty input list leaves both as they were.
            if ((object)setupModel.Guidance == null)
            {
                setupModel.Guidance = new ObjectModel.Setup.Guidance();
            }

            if (setupModel.Guidance.AbCurves == null)
            {
                setupModel.Guidance.AbCurves = new List<ABCurve>();
            }

            var abCurveSetup = MapAbCurve(abCurve, setupModel);

            // Curves are appended without any duplicate check, so mapping the same list twice adds
            // every curve twice.
            setupModel.Guidance.AbCurves.Add(abCurveSetup);
        }

        private ABCurve MapAbCurve(IABCurve eicAbCurve, ISetupModel setupModel)
        {
            // EntityMapper supplies the base entity fields, and the lines below set the
            // curve-specific properties on that same instance.
            var abCurveSetup = _entityMapper.Map<ABCurve>(eicAbCurve);

            abCurveSetup.NumberOfSegments = eicAbCurve.NumberOfSegments;
            abCurveSetup.EastShiftComponent = NumberConverter.Convert(eicAbCurve.EastShiftComponent, setupModel.UnitOfMeasureSystem);
            abCurveSetup.NorthShiftComponent = NumberConverter.Convert(eicAbCurve.NorthShiftComponent, setupModel.UnitOfMeasureSystem);
            abCurveSetup.Heading = NumberConverter.Convert(eicAbCurve.Heading, setupModel.UnitOfMeasureSystem);
            abCurveSetup.SignalType = eicAbCurve.SignalType;
            abCurveSetup.APoint = _pointMapper.Map(eicAbCurve.APoint); 
            abCurveSetup.BPoint = _pointMapper.Map(eicAbCurve.BPoint); 
            abCurveSetup.Mbr = _mbrMapper.Map(eicAbCurve.MBR);
            abCurveSetup.TramLineAttribute = _tramLineAttributeMapper.Map(eicAbCurve.TramLineAttribute);
            abCurveSetup.TaggedEntity = setupModel.FindField(eicAbCurve.FieldID);

            // Without a shape layer the curve gets no geometry. With one, the layer's points are
            // mapped relative to the A point using the curve's slope.
            if (eicAbCurve.ShapeLayer != null)
            {
                abCurveSetup.GeometryCollection = _spatialLayerMapper.Map(eicAbCurve.ShapeLayer, eicAbCurve.Slope, eicAbCurve.APoint);
            }

            return abCurveSetup;
        }
    }
}
