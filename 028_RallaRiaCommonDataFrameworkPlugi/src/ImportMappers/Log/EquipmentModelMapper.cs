/*
 * Builds an equipment model from a log configuration block by mapping its frames and collecting
 * each frame's GPS into the model's GPS list.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class EquipmentModelMapper : IEquipmentModelMapper
    {
        private readonly IFrameMapper _frameMapper;

        public EquipmentModelMapper(ILogStreamSpatialProcessor spatialProcessor) : this(new FrameMapper(spatialProcessor)) { }

        public EquipmentModelMapper(IFrameMapper frameMapper)
        {
            _frameMapper = frameMapper;
        }

        public EquipmentModel Map(ILogConfigurationBlock logConfigurationBlock, ISetupModel setupModel)
        {
            // A null block returns null without calling the frame mapper.
            if (logConfigurationBlock == null) return null;

            // ToList maps the frames once, so GPSUnits holds each frame's GPS value in frame
            // order, null included, matching Frames.
            var frames = _frameMapper.Map(logConfigurationBlock, setupModel).ToList();
            return new EquipmentModel
            {
                GPSUnits = frames.Select(f => f.GPS).ToList(),
                Frames = frames
            };
        }
    }
}
