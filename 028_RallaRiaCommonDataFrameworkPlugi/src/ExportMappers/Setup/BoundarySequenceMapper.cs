/*
 * Copies one boundary sequence into a new boundary-sequence model from the factory. The enter and
 * exit offsets are assigned directly, and the enter and exit sequence definitions are converted
 * through the sequence-definition mapper with the same setup. Each of the four members is set only
 * when its source value is non-null, so a missing part keeps whatever value the factory-created
 * object starts with.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class BoundarySequenceMapper : IBoundarySequenceMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly ISequenceDefinitionMapper _sequenceDefinitionMapper;

        public BoundarySequenceMapper(IRcdModelFactory factory) : this(factory, new SequenceDefinitionMapper(factory))
        {
        }

        public BoundarySequenceMapper(IRcdModelFactory factory, ISequenceDefinitionMapper sequenceDefinitionMapper)
        {
            _factory = factory;
            _sequenceDefinitionMapper = sequenceDefinitionMapper;
        }

        /// <summary>
        /// Returns null for a null sequence, which lets AutomationSettingsBoundarySequenceMapper
        /// pass a missing Headland or Passable straight through.
        /// </summary>
        public IBoundarySequence Map(BoundarySequence boundarySequence, ISetup setup)
        {
            if (boundarySequence == null)
            {
                return null;
            }
            var eicSequence = _factory.CreateBoundarySequence();

            if (boundarySequence.EnterSequenceDistanceOffset != null)
            {
                eicSequence.EnterSequenceOffset = boundarySequence.EnterSequenceDistanceOffset;
            }

            if (boundarySequence.ExitSequenceDistanceOffset != null)
            {
                eicSequence.ExitSequenceOffset = boundarySequence.ExitSequenceDistanceOffset;
            }

            // Null definitions are never handed to the sequence-definition mapper from here.
            if (boundarySequence.EnterSequence != null)
            {
                eicSequence.EnterSequence = _sequenceDefinitionMapper.Map(boundarySequence.EnterSequence, setup);
            }

            if (boundarySequence.ExitSequence != null)
            {
                eicSequence.ExitSequence = _sequenceDefinitionMapper.Map(boundarySequence.ExitSequence, setup);
            }

            return eicSequence;
        }
    }
}
