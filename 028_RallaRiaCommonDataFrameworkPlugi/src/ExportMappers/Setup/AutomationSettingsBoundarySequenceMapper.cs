/*
 * Turns an automation-settings boundary sequence into an implement boundary-sequences model. It
 * creates an empty container from the factory, then fills its headland and passable slots through
 * the boundary-sequence mapper. The one-argument constructor builds a default
 * BoundarySequenceMapper on the same factory, and the two-argument form lets a caller supply its
 * own mapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class AutomationSettingsBoundarySequenceMapper : IAutomationSettingsBoundarySequenceMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IBoundarySequenceMapper _boundarySequenceMapper;

        public AutomationSettingsBoundarySequenceMapper(IRcdModelFactory factory) 
            : this(factory, new BoundarySequenceMapper(factory))
        {
        }

        public AutomationSettingsBoundarySequenceMapper(IRcdModelFactory factory, IBoundarySequenceMapper boundarySequenceMapper)
        {
            _factory = factory;
            _boundarySequenceMapper = boundarySequenceMapper;
        }

        /// <summary>
        /// A null input gives a null result, not an empty container, so callers must handle null.
        /// </summary>
        public IImplementBoundarySequences Map(AutomationSettingsBoundarySequence automationBoundarySequence, ISetup setup)
        {
            IImplementBoundarySequences eicBoundarySequence = null;
            if (automationBoundarySequence != null)
            {
                eicBoundarySequence = CreateEicBoundarySequences(automationBoundarySequence, setup);
            }       
            return eicBoundarySequence;
        }

        private IImplementBoundarySequences CreateEicBoundarySequences(AutomationSettingsBoundarySequence automationBoundarySequence, ISetup setup)
        {
            var boundarySequences = _factory.CreateImplementBoundarySequences();

            // Headland and Passable are passed on even when null; the default
            // BoundarySequenceMapper returns null for them, which leaves that slot null.
            boundarySequences.HeadlandSequence = _boundarySequenceMapper.Map(automationBoundarySequence.Headland, setup);
            boundarySequences.PassableSequence = _boundarySequenceMapper.Map(automationBoundarySequence.Passable, setup);

            return boundarySequences;
        }
    }
}
