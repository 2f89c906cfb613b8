/*
 * Imports guidance lines stored in a card's global streams into a setup model, but only when the
 * license manager reports the Guidance feature as supported. Map checks the license, substitutes a
 * new SetupModel when none is given, then handles the AB-curve stream before the general global
 * stream. Each stream is imported, handed to the matching sub-mapper (AB curves; AB lines, circle
 * tracks, curved track lines), and disposed afterwards. The sub-mappers can be injected, and the
 * parameterless constructor builds the default implementations.
 */
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
    public class GlobalStreamMapper : IGlobalStreamMapper
    {
        #region fields

        private readonly IABLineMapper _abLineMapper;
        private readonly ICircleTrackMapper _circleTrackMapper;
        private readonly ICurvedTrackLineMapper _curvedTrackLineMapper;
        private readonly IAbCurveMapper _abCurveMapper;
        /// <summary>
        /// Taken from the LicenseManager singleton instead of the constructor, so the license check
        /// cannot be replaced through injection.
        /// </summary>
        private readonly LicenseManager _licenseManager;

        #endregion fields

        #region constructor

        public GlobalStreamMapper() : this(new AbCurveMapper(), new ABLineMapper(), new CircleTrackMapper(), new CurvedTrackLineMapper())
        {
        }

        public GlobalStreamMapper(IAbCurveMapper abCurveMapper, IABLineMapper abLineMapper, ICircleTrackMapper circleTrackMapper, ICurvedTrackLineMapper curvedTrackLineMapper)

        {
            _abLineMapper = abLineMapper;
            _circleTrackMapper = circleTrackMapper;
            _curvedTrackLineMapper = curvedTrackLineMapper;
            _abCurveMapper = abCurveMapper;
            _licenseManager = LicenseManager.Instance;
        }
        #endregion constructor

        #region members

        public void Map(IRcdCardModel cardModel, ISetupModel setupModel)
        {
            // Without the Guidance feature nothing is imported and neither stream is touched or
            // disposed.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Guidance))
            {
                return;
            }

            // The sub-mappers are always given a non-null setup model; when the caller passes null
            // they write into this new instance.
            if (setupModel == null)
            {
                setupModel = new SetupModel();
            }

            // Either stream may be absent; each present stream is handled on its own.
            if (cardModel.GlobalABCurveStream != null)
            {
                MapGlobalAbCurves(cardModel.GlobalABCurveStream, setupModel);
            }

            if (cardModel.GlobalStream != null)
            {
                MapGlobalStream(cardModel.GlobalStream, setupModel);
            }
        }

        private void MapGlobalAbCurves(IGlobalABCurveStream globalABCurveStream, ISetupModel setupModel)
        {
            // The stream is disposed when this block ends, even if Import or a mapper throws, so
            // it cannot be reused afterwards.
            using (globalABCurveStream)
            {
                globalABCurveStream.Import();

                // ABCurves is read only after Import has run on the stream.
                _abCurveMapper.Map(globalABCurveStream.ABCurves, setupModel);
            }
        }

        private void MapGlobalStream(IGlobalStream globalStream, ISetupModel setupModel)
        {
            using (globalStream)
            {
                globalStream.Import();

                _abLineMapper.Map(globalStream.ABLines, setupModel);
                _circleTrackMapper.Map(globalStream.CircleTracks, setupModel);
                _curvedTrackLineMapper.Map(globalStream.CurvedTrackLines, setupModel);
            }
        }
        #endregion members
    }
}
