/*
 * Converts setup-model AB curves into protobuf ABCurve messages. The public Map skips null
 * entries, maps each curve, and drops any curve the track-data mapper returns as null. For each
 * curve, the track-data mapper builds the base message, and the injected point, heading, tram-line
 * and spacing mappers fill its fields. The converted geometry then goes, with the card path and a
 * per-curve file name, to the file-object mapper, and its result becomes the Geometry field.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class AbCurveMapper : IAbCurveMapper
    {
        private readonly ITrackDataMapper _trackDataMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IGeometryMapper _geometryMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        /// <summary>
        /// Wires a default implementation of every helper mapper; the other constructor lets
        /// callers supply their own.
        /// </summary>
        public AbCurveMapper() : this(new TrackDataMapper(),
            new TramLineAttributeMapper(),
            new PointMapper(),
            new VariableNumberRepresentationMapper(),
            new GeometryMapper(),
            new FileObjectMapper())
        {

        }
        public AbCurveMapper(ITrackDataMapper trackDataMapper,
            ITramLineAttributeMapper tramLineAttributeMapper,
            IPointMapper pointMapper,
            IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
            IGeometryMapper geometryMapper,
            IFileObjectMapper fileObjectMapper)
        {
            _trackDataMapper = trackDataMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _pointMapper = pointMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _geometryMapper = geometryMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        public List<ABCurve> Map(List<ObjectModel.Setup.ABCurve> comAbCurves, string cardpath)
        {
            // A null list yields an empty list rather than null. Nulls are removed both before
            // mapping and after it, so the result holds only built messages.
            return comAbCurves?.Where(x => x != null).Select(x => Map(x, cardpath)).Where(x => x != null).ToList() ?? new List<ABCurve>();
        }

        private ABCurve Map(ObjectModel.Setup.ABCurve comAbCurve, string cardpath)
        {
            // All later steps read the instance returned by RemoveDuplicateAPoints, not the
            // original argument.
            comAbCurve = comAbCurve.RemoveDuplicateAPoints();

            var protoTypeAbCurve = _trackDataMapper.Map<ABCurve>(comAbCurve);

            // When the base mapper cannot build a message, this curve is dropped by the caller's
            // null filter.
            if (protoTypeAbCurve == null)
            {
                return null;
            }

            // A missing tagged entity leaves TaggedEntity null instead of throwing.
            protoTypeAbCurve.TaggedEntity = comAbCurve.TaggedEntity?.StringGuid;
            protoTypeAbCurve.APoint = _pointMapper.Map(comAbCurve.APoint);
            protoTypeAbCurve.BPoint = _pointMapper.Map(comAbCurve.BPoint);
            protoTypeAbCurve._Heading = _variableNumberRepresentationMapper.Map(comAbCurve.Heading);
            protoTypeAbCurve.TramLineAttributes = _tramLineAttributeMapper.Map(comAbCurve.TramLineAttribute);

            var geoJsonAbCurveMemento = _geometryMapper.Map(comAbCurve.GeometryCollection);
            // The name embeds the curve Id, so an Id whose ToString gives 7 yields AbCurve7.gjson.
            var fileName = "AbCurve" + comAbCurve.Id.ToString() + ".gjson";
            protoTypeAbCurve.Geometry = _fileObjectMapper.Map(geoJsonAbCurveMemento, cardpath, fileName);

            // Original track spacing is optional; when it is null the field is not assigned at
            // all.
            if (comAbCurve.OriginalTrackSpacing != null)
            {
                protoTypeAbCurve._OriginalTrackSpacing = _variableNumberRepresentationMapper.Map(comAbCurve.OriginalTrackSpacing);
            }

            return protoTypeAbCurve;
        }
    }
}
