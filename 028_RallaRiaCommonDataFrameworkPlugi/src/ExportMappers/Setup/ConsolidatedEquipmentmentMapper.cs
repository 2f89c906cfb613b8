/*
 * Turns equipment source records (implement types, implement models, implements, machine types,
 * machine models, machines and sequence definitions) into output model lists. It hands each list,
 * with the shared setup, to one dedicated mapper per kind. Apart from the seven mapper references
 * fixed at construction it keeps no state. Each public method is a single pass-through that
 * returns its mapper's result unchanged. The factory-based constructor builds default mappers and
 * chains to the injecting one, so callers can substitute any mapper.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ConsolidatedEquipmentmentMapper : IConsolidatedEquipmentmentMapper
    {
        /// <summary>
        /// Each of these is assigned once in the injecting constructor and read by exactly one Map
        /// method below.
        /// </summary>
        private readonly IImplementTypeMapper _implementTypeMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly ISequenceDefinitionMapper _sequenceDefinitionMapper;
        
        /// <summary>
        /// Only the implement mapper also receives mapperFactory; the other six are built from the
        /// model factory alone, and each consolidated instance gets its own new set of mappers.
        /// </summary>
        public ConsolidatedEquipmentmentMapper(IRcdModelFactory factory, IMapperFactory mapperFactory) : this(new ImplementTypeMapper(factory), 
                                                                                                                new ImplementModelMapper(factory), 
                                                                                                                new ImplementMapper(factory, mapperFactory), 
                                                                                                                new MachineTypeMapper(factory), 
                                                                                                                new MachineModelMapper(factory),
                                                                                                                new MachineMapper(factory), 
                                                                                                                new SequenceDefinitionMapper(factory))
        {
        }

        /// <summary>
        /// Arguments are stored without null checks, so a null mapper only shows up as a
        /// NullReferenceException when its matching Map method is first called.
        /// </summary>
        public ConsolidatedEquipmentmentMapper(IImplementTypeMapper implementTypeMapper, 
                                               IImplementModelMapper implementModelMapper, 
                                               IImplementMapper implementMapper, 
                                               IMachineTypeMapper machineTypeMapper, 
                                               IMachineModelMapper machineModelMapper, 
                                               IMachineMapper machineMapper, 
                                               ISequenceDefinitionMapper sequenceDefinitionMapper)
        {
            _implementTypeMapper = implementTypeMapper;
            _implementModelMapper = implementModelMapper;
            _implementMapper = implementMapper;
            _machineTypeMapper = machineTypeMapper;
            _machineModelMapper = machineModelMapper;
            _machineMapper = machineMapper;
            _sequenceDefinitionMapper = sequenceDefinitionMapper;
        }

        public IList<IImplementModel> MapImplementModels(IList<ImplementModel> implementModels, ISetup setup)
        {
            // How null or empty input is handled, and how setup is read or updated, are left
            // entirely to the delegated mapper.
            return _implementModelMapper.Map(implementModels, setup);
        }

        public IList<IImplementType> MapImplementTypes(IList<ImplementType> implementTypes, ISetup setup)
        {
            return _implementTypeMapper.Map(implementTypes, setup);
        }

        public IList<IImplement> MapImplements(IList<Implement> implements, ISetup setup)
        {
            return _implementMapper.Map(implements, setup);
        }

        public IList<IMachineType> MapMachineTypes(IList<MachineType> machineTypes, ISetup setup)
        {
            return _machineTypeMapper.Map(machineTypes, setup);
        }

        public IList<IMachineModel> MapMachineModels(IList<MachineModel> machineModels, ISetup setup)
        {
            return _machineModelMapper.Map(machineModels, setup);
        }

        public IList<IMachine> MapMachines(IList<Machine> machines, ISetup setup)
        {
            return _machineMapper.Map(machines, setup);
        }

        /// <summary>
        /// The output kind differs from the input name: sequence definitions come back as ISequence
        /// models.
        /// </summary>
        public IList<ISequence> MapSequences(IList<SequenceDefinition> sequenceDefinitions, ISetup setup)
        {
            return _sequenceDefinitionMapper.Map(sequenceDefinitions, setup);
        }
    }
}
