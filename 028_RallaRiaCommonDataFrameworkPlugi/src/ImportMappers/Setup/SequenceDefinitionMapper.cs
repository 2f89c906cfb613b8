/*
 * Turns imported sequences into SequenceDefinition objects. A definition the setup model already
 * finds by sequence ID is reused; otherwise a new one is created, added to the model's
 * SequenceDefinitions and returned. Creation copies the sequence's shared fields through an
 * EntityMapper, then converts each function definition's distance, time and value with the model's
 * unit system.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using System.Collections.Generic;
using System.Linq;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class SequenceDefinitionMapper : ISequenceDefinitionMapper
    {
        private readonly EntityMapper _entityMapper;

        public SequenceDefinitionMapper()
        {
            _entityMapper = new EntityMapper();
        }

        public List<SequenceDefinition> Map(IList<ISequence> sequences, ISetupModel setupModel)
        {
            if (sequences == null) return null;
            // Gives one entry per input sequence, in input order, and a null sequence gives a null
            // entry; newly created definitions are also added to the model's list as a side
            // effect.
            return sequences.Select(sequence => Map(sequence, setupModel)).ToList();
        }

        public SequenceDefinition Map(ISequence sequence, ISetupModel setupModel)
        {
            if (sequence == null) return null;
            return setupModel.FindSequenceDefinition(sequence.ID)
                ?? CreateAndAddSequenceDefinition(sequence, setupModel);
        }

        private SequenceDefinition CreateAndAddSequenceDefinition(ISequence sequence, ISetupModel setupModel)
        {
            var sequenceDefinition = CreateSequenceDefinition(sequence, setupModel.UnitOfMeasureSystem);

            // The list is created on first use so the new definition has somewhere to go; a caller
            // that later assigns its own list to this property replaces these additions.
            if (setupModel.SequenceDefinitions == null)
            {
                setupModel.SequenceDefinitions = new List<SequenceDefinition>();
            }
            setupModel.SequenceDefinitions.Add(sequenceDefinition);

            return sequenceDefinition;
        }

        private SequenceDefinition CreateSequenceDefinition(ISequence sequence, UnitSystem? unitSystem)
        {
            var sequenceDefinition = _entityMapper.Map<SequenceDefinition>(sequence);
            // Overwrites whatever FunctionDefinitions the entity mapper set, and a null source
            // collection leaves the property null.
            sequenceDefinition.FunctionDefinitions = MapFunctionDefinitions(sequence.FunctionDefinitions, unitSystem);
            return sequenceDefinition;
        }

        private List<FunctionDefinition> MapFunctionDefinitions(IEnumerable<IFunctionDefinition> functionDefinitions,
            UnitSystem? unitSystem)
        {
            if (functionDefinitions == null) return null;
            return functionDefinitions.Select(eicDefinition => Map(eicDefinition, unitSystem)).ToList();
        }

        private FunctionDefinition Map(IFunctionDefinition eicDefinition, UnitSystem? unitSystem)
        {
            // Action and type are copied unchanged; only the three numeric values pass through
            // NumberConverter, all with the same possibly null unit system.
            var functionDefinition = new FunctionDefinition
            {
                FunctionAction = eicDefinition.FunctionAction,
                FunctionActivationDistance =
                    NumberConverter.Convert(eicDefinition.FunctionActivationDistance, unitSystem),
                FunctionActivationTime = NumberConverter.Convert(eicDefinition.FunctionActivationTime, unitSystem),
                FunctionType = eicDefinition.FunctionType,
                FunctionValue = NumberConverter.Convert(eicDefinition.FunctionValue, unitSystem),
            };
            return functionDefinition;
        }
    }
}
