/*
 * Converts common-model sequence definitions into RCD sequences held in setup.Sequences, returning
 * an existing sequence when one with the same Id is already there. New sequences get a sanitised
 * name, entity data and mapped function definitions, and are appended only once built.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;


namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class SequenceDefinitionMapper : ISequenceDefinitionMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IFunctionDefinitionMapper _functionDefinitionMapper;
        private readonly IEntityMapper _entityMapper;

        public SequenceDefinitionMapper(IRcdModelFactory factory)
            : this(factory, new FunctionDefinitionMapper(factory), new EntityMapper())
        {
        }

        public SequenceDefinitionMapper(IRcdModelFactory factory, IFunctionDefinitionMapper functionDefinitionMapper,
            IEntityMapper entityMapper)
        {
            _factory = factory;
            _functionDefinitionMapper = functionDefinitionMapper;
            _entityMapper = entityMapper;
        }

        public ISequence Map(SequenceDefinition sequenceDefinition, ISetup setup)
        {
            if (sequenceDefinition == null) return null;

            var existing = setup.FindSequence(sequenceDefinition.Id);
            return existing ?? CreateAndAddSequence(sequenceDefinition, setup);
        }

        public IList<ISequence> Map(IList<SequenceDefinition> sequenceDefinitions, ISetup setup)
        {
            // Null input gives null; the Select is deferred, so the lookups and any additions to
            // the setup happen while ToList runs.
            var sequences = sequenceDefinitions?.Select(sequenceDefinition => Map(sequenceDefinition, setup));
            return sequences?.ToList();
        }

        private ISequence CreateAndAddSequence(SequenceDefinition sequenceDefinition, ISetup setup)
        {
            // CreateSequence reads setup.Sequences for existing names, so the list must exist
            // before it runs.
            if (setup.Sequences == null)
            {
                setup.Sequences = new List<ISequence>();
            }

            var newSequence = CreateSequence(sequenceDefinition, setup);

            setup.Sequences.Add(newSequence);
            return newSequence;
        }

        private ISequence CreateSequence(SequenceDefinition sequenceDefinition, ISetup setup)
        {
            var sequence = _factory.CreateSequence(sequenceDefinition.Id, NameSanitizer.Clean(sequenceDefinition.Name));

            // Taken before the new sequence is added, so it lists only sequences already in the
            // setup.
            var stateNames = setup.Sequences.Select(s => s.Name).ToList();
            _entityMapper.Map(sequenceDefinition, sequence, stateNames);

            // Function definitions are mapped from the definition alone, without the setup.
            sequence.FunctionDefinitions = _functionDefinitionMapper.Map(sequenceDefinition.FunctionDefinitions);

            return sequence;
        }
    }
}
