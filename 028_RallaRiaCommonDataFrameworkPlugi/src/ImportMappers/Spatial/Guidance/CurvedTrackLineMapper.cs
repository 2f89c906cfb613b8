/*
 * Converts imported curved guidance track lines into setup-model CurvedTrackedLine objects and
 * appends them to the guidance collection of the setup model. Both Map overloads call
 * AddCurvedTrackLines, which creates the Guidance container and list on demand and maps each input
 * line in order through CreateCurvedTrackLine. That method copies entity data, supplies a default
 * name, and converts the shift and reference coordinates to the model's unit system. It delegates
 * the bounding rectangle to the MBR mapper and the shape geometry to the spatial-layer mapper.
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
    public class CurvedTrackLineMapper : ICurvedTrackLineMapper
    {
        /// <summary>
        /// This name is used when an imported line has a null or empty Name.
        /// </summary>
        public const string CurvedTrackLineName = "Adaptive curve";
        private readonly ISpatialLayerMapper _spatialLayerMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// The default spatial-layer and MBR mappers are used unless substitutes are injected.
        /// EntityMapper is always created locally.
        /// </summary>
        public CurvedTrackLineMapper()
            : this(new SpatialLayerMapper(), new MbrMapper())
        {
        }

        public CurvedTrackLineMapper(ISpatialLayerMapper spatialLayerMapper, IMbrMapper mbrMapper)
        {
            _spatialLayerMapper = spatialLayerMapper;
            _mbrMapper = mbrMapper;
            _entityMapper = new EntityMapper();
        }

        public void Map(IList<ICurvedTrackLine> curvedTrackLines,
            ISetupModel setupModel)
        {
            AddCurvedTrackLines(null, curvedTrackLines, setupModel);
        }

        public void Map(Guid fieldId, IList<ICurvedTrackLine> curvedTrackLines, ISetupModel setupModel)
        {
            AddCurvedTrackLines(fieldId, curvedTrackLines, setupModel);
        }

        private void AddCurvedTrackLines(Guid? fieldId,
            IEnumerable<ICurvedTrackLine> curvedTrackLines,
            ISetupModel setupModel)
        {
            // A null list leaves the model untouched. An existing list is appended to and never
            // cleared.
            if (curvedTrackLines == null) return;
            if (setupModel.Guidance == null) setupModel.Guidance = new global::RallaRia.CommonDataFramework.ObjectModel.Setup.Guidance();
            if (setupModel.Guidance.CurvedTrackedLines == null) setupModel.Guidance.CurvedTrackedLines = new List<global::RallaRia.CommonDataFramework.ObjectModel.Setup.CurvedTrackedLine>();

            foreach (var eicCurvedTrackLine in curvedTrackLines)
            {
                setupModel.Guidance.CurvedTrackedLines.Add(CreateCurvedTrackLine(eicCurvedTrackLine, setupModel, fieldId));
            }
        }

        private global::RallaRia.CommonDataFramework.ObjectModel.Setup.CurvedTrackedLine CreateCurvedTrackLine(ICurvedTrackLine eicCurvedTrackLine, ISetupModel setupModel, Guid? fieldId = null)
        {
            var curvedTrackLine = _entityMapper.Map<CurvedTrackedLine>(eicCurvedTrackLine);

            curvedTrackLine.Name = string.IsNullOrEmpty(eicCurvedTrackLine.Name) ? CurvedTrackLineName : eicCurvedTrackLine.Name;

            curvedTrackLine.EastShiftComponent = NumberConverter.Convert(eicCurvedTrackLine.EastShiftComponent, setupModel.UnitOfMeasureSystem);

            curvedTrackLine.NorthShiftComponent = NumberConverter.Convert(eicCurvedTrackLine.NorthShiftComponent, setupModel.UnitOfMeasureSystem);

            curvedTrackLine.Mbr = _mbrMapper.Map(eicCurvedTrackLine.MBR);
            curvedTrackLine.SignalType = eicCurvedTrackLine.SignalType;

            // RefPoint is dereferenced without a check, so every input line must carry a reference
            // point. Its longitude and latitude are converted separately.
            curvedTrackLine.ReferenceLongitude = NumberConverter.Convert(eicCurvedTrackLine.RefPoint.Longitude, setupModel.UnitOfMeasureSystem);

            curvedTrackLine.ReferenceLatitude = NumberConverter.Convert(eicCurvedTrackLine.RefPoint.Latitude, setupModel.UnitOfMeasureSystem);

            // When no field id was given, GetValueOrDefault passes Guid.Empty to FindField.
            curvedTrackLine.TaggedEntity = setupModel.FindField(fieldId.GetValueOrDefault());

            // GeometryCollection is assigned only when a shape layer exists; otherwise it keeps
            // whatever the entity mapper produced. The slope and reference point go along with the
            // layer so the spatial-layer mapper can use them.
            if (eicCurvedTrackLine.ShapeLayer != null)
            {
                curvedTrackLine.GeometryCollection = _spatialLayerMapper.Map(
                    eicCurvedTrackLine.ShapeLayer,
                    eicCurvedTrackLine.Slope,
                    eicCurvedTrackLine.RefPoint);
            }

            return curvedTrackLine;
        }
    }
}
