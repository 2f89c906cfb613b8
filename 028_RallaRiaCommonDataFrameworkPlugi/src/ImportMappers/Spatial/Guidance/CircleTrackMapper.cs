/*
 * Converts imported circle guidance tracks into setup-model CircleTrack objects and adds them to
 * the guidance collection of the setup model. Both Map overloads go through AddCircleTracks, which
 * creates the Guidance container and the CircleTracks list when they are missing and then maps
 * each track in order. Per-track mapping copies entity data, delegates the centre point and
 * tram-line attributes to injected mappers, and converts numbers to the model's unit system. The
 * radial shift and radius offset are each derived from both source values, and each derivation
 * changes the target unit of the other source number.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    public class CircleTrackMapper : ICircleTrackMapper
    {
        private readonly IPointMapper _pointMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// The default mappers are used unless substitutes are injected. EntityMapper is always
        /// created locally.
        /// </summary>
        public CircleTrackMapper()
            : this(new PointMapper(), new TramLineAttributeMapper())
        {
        }

        public CircleTrackMapper(IPointMapper pointMapper, ITramLineAttributeMapper tramLineAttributeMapper)
        {
            _pointMapper = pointMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _entityMapper = new EntityMapper();
        }

        public void Map(IList<ICircleTrack> circleTracks, ISetupModel setupModel)
        {
            AddCircleTracks(circleTracks, setupModel);
        }

        public void Map(Guid fieldId, IList<ICircleTrack> circleTracks, ISetupModel setupModel)
        {
            AddCircleTracks(circleTracks, setupModel, fieldId);
        }

        /// <summary>
        /// When fieldId is omitted it stays null, and FindField later receives Guid.Empty. A null
        /// track list returns before any container is created.
        /// </summary>
        private void AddCircleTracks(IEnumerable<ICircleTrack> circleTracks, ISetupModel setupModel, Guid? fieldId = null)
        {
            if (circleTracks == null) return;
            if (setupModel.Guidance == null) setupModel.Guidance = new global::RallaRia.CommonDataFramework.ObjectModel.Setup.Guidance();
            if (setupModel.Guidance.CircleTracks == null) setupModel.Guidance.CircleTracks = new List<global::RallaRia.CommonDataFramework.ObjectModel.Setup.CircleTrack>();

            foreach (var ct in circleTracks)
            {
                setupModel.Guidance.CircleTracks.Add(Map(ct, setupModel, fieldId));
            }
        }

        private global::RallaRia.CommonDataFramework.ObjectModel.Setup.CircleTrack Map(ICircleTrack eicCircleTrack, ISetupModel setupModel, Guid? fieldId = null)
        {
            var circleTrack = _entityMapper.Map<global::RallaRia.CommonDataFramework.ObjectModel.Setup.CircleTrack>(eicCircleTrack);
            circleTrack.CenterPoint = _pointMapper.Map(eicCircleTrack.CenterPoint);
            circleTrack.TramLineAttributes = _tramLineAttributeMapper.Map(eicCircleTrack.TramLineAttribute);
            circleTrack.RadialHeading = NumberConverter.Convert(eicCircleTrack.RadialHeading, setupModel.UnitOfMeasureSystem);
            // GetRadiusShift runs first and calls SetTarget on the source offset. GetRadialOffset
            // then calls SetTarget on the source shift. Both input numbers are therefore changed
            // as a side effect.
            circleTrack.RadialShift = GetRadiusShift(eicCircleTrack.RadiusOffset, eicCircleTrack.RadialShift, setupModel.UnitOfMeasureSystem);
            circleTrack.RadiusOffset = GetRadialOffset(eicCircleTrack.RadiusOffset, eicCircleTrack.RadialShift, setupModel.UnitOfMeasureSystem);
            // Every mapped track is marked flipped, whatever the input says. The Specified flag is
            // set with it so the value counts as present.
            circleTrack.IsFlipped = true;
            circleTrack.IsFlippedSpecified = true;
            circleTrack.SaveMethod = eicCircleTrack.SaveMethod;
            // With no field id, this lookup uses Guid.Empty.
            circleTrack.TaggedEntity = setupModel.FindField(fieldId.GetValueOrDefault());

            circleTrack.CircleEdgeRadius = NumberConverter.Convert(eicCircleTrack.CircleEdgeRadius, setupModel.UnitOfMeasureSystem);
            return circleTrack;
        }

        /// <summary>
        /// Returns null unless both values exist. Otherwise it keeps the offset's representation
        /// and unit but takes its value from the shift, read as TargetValue after retargeting to
        /// the offset's unit. For example, with shift 12 and offset 2 in the same unit,
        /// RadiusOffset becomes 12.
        /// </summary>
        private VariableNumber GetRadialOffset(VariableNumber eicRadialOffset, VariableNumber eicRadialShift, UnitSystem? unitSystem)
        {
            if (eicRadialOffset == null || eicRadialShift == null)
            {
                return null;
            }

            eicRadialShift.SetTarget(eicRadialOffset.SourceUnitOfMeasure); 
            return NumberConverter.Convert(new VariableNumber(eicRadialOffset.Representation, eicRadialOffset.SourceUnitOfMeasure, eicRadialShift.TargetValue), unitSystem);
        }

        /// <summary>
        /// Returns null unless both values exist. Otherwise it retargets the offset to the shift's
        /// unit and subtracts it from the shift's source value, keeping the shift's representation
        /// and unit. With shift 12 and offset 2 in the same unit, RadialShift becomes 10.
        /// </summary>
        private VariableNumber GetRadiusShift(VariableNumber eicRadialOffset, VariableNumber eicRadialShift, UnitSystem? unitSystem)
        {
            if (eicRadialOffset == null || eicRadialShift == null)
            {
                return null;
            }

            eicRadialOffset.SetTarget(eicRadialShift.SourceUnitOfMeasure);
            double radiusShiftValue = eicRadialShift.SourceValue - eicRadialOffset.TargetValue;
            return NumberConverter.Convert(new VariableNumber(eicRadialShift.Representation, eicRadialShift.SourceUnitOfMeasure, radiusShiftValue), unitSystem);
        }
    }
}
