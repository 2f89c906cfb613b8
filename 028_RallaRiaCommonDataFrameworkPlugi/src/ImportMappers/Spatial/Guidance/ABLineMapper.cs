/*
 * Converts imported AB guidance lines into setup-model ABLine objects and appends them to the
 * guidance collection of the setup model. Both public Map overloads pass their input to
 * AddAbLines, which creates the Guidance container and its ABLines list when they are missing and
 * then maps each line in input order. For each line, EntityMapper copies the shared entity data,
 * the injected mappers handle points and tram-line attributes, and every numeric value is
 * converted to the model's unit system.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;
using RallaRia.Representation.UnitSystem.Units;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    public class ABLineMapper : IABLineMapper
    {
        private readonly IPointMapper _pointMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// The parameterless constructor supplies the default point and tram-line mappers. The
        /// other constructor accepts substitutes, but EntityMapper is always created there.
        /// </summary>
        public ABLineMapper()
            : this(new PointMapper(), new TramLineAttributeMapper())
        {
        }

        public ABLineMapper(IPointMapper pointMapper, ITramLineAttributeMapper tramLineAttributeMapper)
        {
            _pointMapper = pointMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// Passing null as the field id means every line's TaggedEntity is looked up with
        /// Guid.Empty.
        /// </summary>
        public void Map(IList<IABLine> abLines, ISetupModel setupModel)
        {
            AddAbLines(null, abLines, setupModel);
        }

        public void Map(Guid fieldId, IList<IABLine> abLines, ISetupModel setupModel)
        {
            AddAbLines(fieldId, abLines, setupModel);
        }

        private void AddAbLines(Guid? fieldId, IEnumerable<IABLine> abLines, ISetupModel setupModel)
        {
            // A null input list returns before the model is touched, so no empty Guidance is
            // created. Existing lists are appended to and never replaced, so mapping the same
            // input twice adds each line twice.
            if (abLines == null) return;
            if (setupModel.Guidance == null) setupModel.Guidance = new global::RallaRia.CommonDataFramework.ObjectModel.Setup.Guidance();
            if (setupModel.Guidance.ABLines == null) setupModel.Guidance.ABLines = new List<global::RallaRia.CommonDataFramework.ObjectModel.Setup.ABLine>();

            foreach (var eicAbLine in abLines)
            {
                setupModel.Guidance.ABLines.Add(Map(fieldId, eicAbLine, setupModel));
            }
        }
        
        private global::RallaRia.CommonDataFramework.ObjectModel.Setup.ABLine Map(Guid? fieldId, IABLine eicLine, ISetupModel setupModel)
        {
            // The entity mapper builds the new ABLine first. Every later assignment overwrites or
            // fills a property of that object.
            var abLine = _entityMapper.Map<global::RallaRia.CommonDataFramework.ObjectModel.Setup.ABLine>(eicLine);
            abLine.APoint = _pointMapper.Map(eicLine.APoint);
            abLine.BPoint = _pointMapper.Map(eicLine.BPoint);
            abLine.TramLineAttributes = _tramLineAttributeMapper.Map(eicLine.TramLineAttribute);
            abLine.EastShiftComponent = NumberConverter.Convert(eicLine.EastShiftComponent, setupModel.UnitOfMeasureSystem);
            abLine.NorthShiftComponent = NumberConverter.Convert(eicLine.NorthShiftComponent, setupModel.UnitOfMeasureSystem);
            abLine.Heading = NumberConverter.Convert(eicLine.Heading, setupModel.UnitOfMeasureSystem);
            // The compiler picks the private projection overload here because the argument is an
            // IABLineSpatialProjection.
            abLine.SpatialProjection = Map(eicLine.SpatialProjection, setupModel);
            abLine.SaveMethod = eicLine.SaveMethod;
            // When there is no field id, GetValueOrDefault yields Guid.Empty, and that value is
            // what FindField receives.
            abLine.TaggedEntity = setupModel.FindField(fieldId.GetValueOrDefault());
            return abLine;
        }

        private global::RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialProjection Map(IABLineSpatialProjection spatialProjection, ISetupModel setupModel)
        {
            // A missing projection leaves the line's SpatialProjection null. When a projection is
            // present, ReferencePoint is dereferenced without a check, so it must be set.
            if (spatialProjection == null) return null;
            
            return new global::RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialProjection
            {
                ElevationReferencePoint = NumberConverter.Convert(spatialProjection.ReferencePoint.Elevation, setupModel.UnitOfMeasureSystem),
                ProjectionType = ProjectionTypeConverter.Convert(spatialProjection.ProjectionType),
            };
        }
    }
}
