/*
 * Gathers the equipment list mappings behind one interface, covering implement and machine types,
 * models and units as well as sequences. Each method takes the framework list and an ISetup and
 * returns a list of the matching RCD interface.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IConsolidatedEquipmentmentMapper
    {
        IList<IImplementType> MapImplementTypes(IList<ImplementType> implementTypes, ISetup setup);

        IList<IImplementModel> MapImplementModels(IList<ImplementModel> implementModels, ISetup setup);

        IList<IImplement> MapImplements(IList<Implement> implements, ISetup setup);

        IList<IMachineType> MapMachineTypes(IList<MachineType> machineTypes, ISetup setup);

        IList<IMachineModel> MapMachineModels(IList<MachineModel> machineModels, ISetup setup);

        IList<IMachine> MapMachines(IList<Machine> machines, ISetup setup);

        /// <summary>
        /// Here the input is SequenceDefinition items while the output is ISequence, so the names
        /// differ, unlike the other methods.
        /// </summary>
        IList<ISequence> MapSequences(IList<SequenceDefinition> sequenceDefinitions, ISetup setup);
    }
}
