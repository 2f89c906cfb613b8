/*
 * Assembles the card-model Tracks container from a setup-model Guidance object. Each of its four
 * track collections goes to its own injected mapper: AB lines, AB curves, curved tracked lines (as
 * adaptive curves) and circle tracks. The parameterless constructor wires in the default
 * implementation of each.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class TracksMapper : ITracksMapper
    {
        private readonly IAbLineMapper       _abLineMapper;
        private readonly IAbCurveMapper      _abCurveMapper;
        private readonly IAdaptiveCurveMapper _adaptiveCurveMapper;
        private readonly ICircleTrackMapper  _circleTrackMapper;

        public TracksMapper()
            : this(new AbLineMapper(), new AbCurveMapper(), new AdaptiveCurveMapper(), new CircleTrackMapper())
        {
        }

        public TracksMapper(IAbLineMapper abLineMapper, IAbCurveMapper abCurveMapper, IAdaptiveCurveMapper adaptiveCurveMapper, ICircleTrackMapper circleTrackMapper)
        {
            _abLineMapper      = abLineMapper;
            _abCurveMapper     = abCurveMapper;
            _adaptiveCurveMapper = adaptiveCurveMapper;
            _circleTrackMapper = circleTrackMapper;
        }

        /// <summary>
        /// A null guidance yields null rather than an empty Tracks. cardPath is passed only to the
        /// AB curve and adaptive curve mappers; the line and circle mappers receive just their
        /// collection.
        /// </summary>
        public CardModel.SetupModel.Tracks Map(Guidance comGuidance, string cardPath)
        {
            if (comGuidance == null)
            {
                return null;
            }

            return new Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Tracks()
            {
                ABLine = _abLineMapper.Map(comGuidance.ABLines),
                ABCurve = _abCurveMapper.Map(comGuidance.AbCurves, cardPath),
                AdaptiveCurve = _adaptiveCurveMapper.Map(comGuidance.CurvedTrackedLines, cardPath),
                CircleTrack = _circleTrackMapper.Map(comGuidance.CircleTracks)
            };
        }
    }
}
