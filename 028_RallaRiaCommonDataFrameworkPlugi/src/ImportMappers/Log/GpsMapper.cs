/*
 * Creates a GPS object for a navigation reference: the offset mapper supplies its offset, then the
 * spatial processor supplies its location stream.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class GpsMapper : IGpsMapper
    {
        private readonly IOffsetMapper _offsetMapper;
        private readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;

        public GpsMapper(ILogStreamSpatialProcessor spatialProcessor) : this(new OffsetMapper(), spatialProcessor) { }

        public GpsMapper(IOffsetMapper offsetMapper, ILogStreamSpatialProcessor logStreamSpatialProcessor)
        {
            _offsetMapper = offsetMapper;
            _logStreamSpatialProcessor = logStreamSpatialProcessor;
        }

        public GPS Map(INavigationReference navigationReference, ISetupModel setupModel)
        {
            // A null reference returns null without calling either collaborator.
            if (navigationReference == null) return null;

            var gps = new GPS
            {
                GpsOffset = _offsetMapper.Map(navigationReference, setupModel)
            };

            // The offset is set before the GPS is handed to GetLocationStream, so the processor
            // receives it with GpsOffset filled.
            gps.Stream = _logStreamSpatialProcessor.GetLocationStream(gps);

            return gps;
        }
    }
}
