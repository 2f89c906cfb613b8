/*
 * Builds one section-level WorkingElement per distinct section ID, combining a center offset, a
 * width converted to the setup model's unit system and a working state from the state mapper.
 */
using System.Linq;
using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class WorkingElementMapper : IWorkingElementMapper
    {
        private readonly IOffsetMapper _offsetMapper;
        private readonly IWorkingStateMapper _workingStateMapper;

        /// <summary>
        /// Wires the default offset mapper and a working state mapper that shares the given spatial
        /// processor.
        /// </summary>
        public WorkingElementMapper(ILogStreamSpatialProcessor spatialProcessor) : this(new OffsetMapper(), new WorkingStateMapper(spatialProcessor))
        {
        }

        public WorkingElementMapper(IOffsetMapper offsetMapper, IWorkingStateMapper workingStateMapper)
        {
            _offsetMapper = offsetMapper;
            _workingStateMapper = workingStateMapper;
        }

        public System.Collections.Generic.IEnumerable<WorkingElement> Map(System.Collections.Generic.IEnumerable<ISection> sections, ISetupModel setupModel, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            // DistinctBy keeps the first section for each ID; the Select after ToList is deferred,
            // so GetWorkingElement runs again, creating new objects, each time the result is
            // enumerated.
            return sections.DistinctBy(s => s.ID).ToList().Select(s => GetWorkingElement(s, setupModel, logTaskRegion, logOperation));
        }

        private WorkingElement GetWorkingElement(ISection section, ISetupModel setupModel, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            var workingElement = new WorkingElement { Id = section.ID };
            workingElement.CenterOffset = _offsetMapper.Map(section, setupModel);
            workingElement.Width = NumberConverter.Convert(section.Width, setupModel.UnitOfMeasureSystem);
            workingElement.IsSectionLevel = true;
            // Each element is fixed at section level with state index 0, whatever the section
            // holds.
            workingElement.StateIndex = 0;

            workingElement.WorkingState = _workingStateMapper.Map(section, logTaskRegion, logOperation);

            return workingElement;
        }
    }
}
