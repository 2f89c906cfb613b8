/*
 * Builds the object-model Guidance for a setup by combining five injected mappers. Track sets come
 * from the source Guidance's TrackSet. AB lines, AB curves, circle tracks and curved tracked lines
 * are each built from the whole source and target setup models. The setup path is passed only to
 * the AB curve and curved tracked line mappers.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Guidance = RallaRia.CommonDataFramework.ObjectModel.Setup.Guidance;
using SetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class GuidanceMapper : IGuidanceMapper
    {
        private readonly ITrackSetMapper _trackSetMapper;
        private readonly IAbLineMapper _abLineMapper;
        private readonly IAbCurveMapper _abCurveMapper;
        private readonly ICircleTrackMapper _circleTrackMapper;
        private readonly ICurvedTrackedLineMapper _curvedTrackedLineMapper;

        /// <summary>
        /// Default wiring creates the concrete mappers; the other constructor accepts any
        /// implementations of the five interfaces.
        /// </summary>
        public GuidanceMapper() : this(
            new TrackSetMapper(),
            new AbLineMapper(),
            new AbCurveMapper(),
            new CircleTrackMapper(),
            new CurvedTrackedLineMapper())
        { }

        public GuidanceMapper(
            ITrackSetMapper trackSetMapper,
            IAbLineMapper abLineMapper,
            IAbCurveMapper abCurveMapper,
            ICircleTrackMapper circleTrackMapper,
            ICurvedTrackedLineMapper curvedTrackedLineMapper)
        {
            _trackSetMapper = trackSetMapper;
            _abLineMapper = abLineMapper;
            _abCurveMapper = abCurveMapper;
            _circleTrackMapper = circleTrackMapper;
            _curvedTrackedLineMapper = curvedTrackedLineMapper;
        }

        public Guidance Map(SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel, string setupPath)
        {
            // A source with no guidance section gives null guidance rather than an empty object.
            if (gen4SetupModel.Guidance == null)
            {
                return null;
            }

            var comGuidance = new Guidance
            {
                TrackSets = _trackSetMapper.Map(gen4SetupModel.Guidance.TrackSet)
            };
            // Without a Tracks section only the track sets are filled, and ABLines, AbCurves,
            // CircleTracks and CurvedTrackedLines are left unset.
            if (gen4SetupModel.Guidance.Tracks == null)
            {
                return comGuidance;
            }

            // These mappers receive the full source and target models rather than the Tracks list,
            // and each runs only after the Tracks check above has passed.
            comGuidance.ABLines = _abLineMapper.Map(gen4SetupModel, comSetupModel);
            comGuidance.AbCurves = _abCurveMapper.Map(gen4SetupModel, comSetupModel, setupPath);
            comGuidance.CircleTracks = _circleTrackMapper.Map(gen4SetupModel, comSetupModel);
            comGuidance.CurvedTrackedLines = _curvedTrackedLineMapper.Map(gen4SetupModel, comSetupModel, setupPath);
            return comGuidance;

        }
    }
}
