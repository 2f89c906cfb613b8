/*
 * Wraps a section's recording-state stream, taken from the shared spatial processor, into a
 * consolidated working state.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class WorkingStateMapper : IWorkingStateMapper
    {
        private readonly ILogStreamSpatialProcessor _spatialProcessor;

        public WorkingStateMapper(ILogStreamSpatialProcessor spatialProcessor)
        {
            _spatialProcessor = spatialProcessor;
        }

        /// <summary>
        /// The stream comes from the section's recording state element and its ID cast to uint; the
        /// count is always fixed at one state.
        /// </summary>
        public ConsolidatedWorkingState Map(ISection section, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            return new ConsolidatedWorkingState
            {
                Stream = _spatialProcessor.GetStateStream(section.RecordingStateElement, (uint)section.ID, logTaskRegion, logOperation),
                NumberOfStates = 1
            };
        }
    }
}
