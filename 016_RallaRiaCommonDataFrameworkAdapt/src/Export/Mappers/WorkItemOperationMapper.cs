/*
 * Builds ADAPT WorkItemOperation documents from a machine or from a list of implements, adding
 * each one to the Documents collection. For each source, the equipment is first mapped into the
 * catalog, then its configuration is mapped or looked up, and that configuration plus the hitch
 * type goes to the equipment configuration mapper. The reference id of that mapper's result
 * becomes the operation's EquipmentConfigurationIds. The four collaborating mappers are either
 * injected or created by the parameterless constructor.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class WorkItemOperationMapper : IWorkItemOperationMapper
    {
        private readonly IImplementMapper _implementMapper;
        private readonly IEquipmentConfigurationMapper _equipmentConfigurationMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IMachineConfigurationMapper _machineConfigurationMapper;

        /// <summary>
        /// Wires in the concrete mappers, so callers that need no substitutes can use this mapper
        /// directly.
        /// </summary>
        public WorkItemOperationMapper()
            : this(new ImplementMapper(), new EquipmentConfigurationMapper(), new MachineMapper(), new MachineConfigurationMapper())
        {
        }

        public WorkItemOperationMapper(IImplementMapper implementMapper, IEquipmentConfigurationMapper equipmentConfigurationMapper,
            IMachineMapper machineMapper, IMachineConfigurationMapper machineConfigurationMapper)
        {
            _implementMapper = implementMapper;
            _equipmentConfigurationMapper = equipmentConfigurationMapper;
            _machineMapper = machineMapper;
            _machineConfigurationMapper = machineConfigurationMapper;
        }

        /// <summary>
        /// A null machine returns null and adds nothing to documents. Otherwise the operation
        /// carries exactly one configuration id, taken from the equipment configuration mapper's
        /// result.
        /// </summary>
        public WorkItemOperation Map(Machine machine, Catalog catalog, Documents documents,  Context context)
        {
            if (machine == null)
            {
                return null;
            }

            var mappedMachine = _machineMapper.Map(machine, catalog, context);
            // The machine configuration is keyed by the reference id of the machine just mapped,
            // so the machine must be mapped first.
            var mappedConfig = _machineConfigurationMapper.Map(catalog, machine, mappedMachine.Id.ReferenceId, context);
            // The hitch type stays null when the machine definition or its settings are absent,
            // and it is passed on as null.
            var hitchType = machine.MachineDefinition?.MachineSettings?.HitchType;
            var adaptImplementConfigId = _equipmentConfigurationMapper.Map(hitchType, mappedConfig, catalog).Id.ReferenceId;
            var workItemOperation = new WorkItemOperation
            {
                EquipmentConfigurationIds = new List<int> { adaptImplementConfigId },
                Description = machine.Name
            };
            documents.AddToCollection(workItemOperation);
            return workItemOperation;
        }

        /// <summary>
        /// A null list gives an empty list. Null entries are dropped, so three implements with one
        /// null yield two operations, each also added to documents.
        /// </summary>
        public List<WorkItemOperation> Map(List<Implement> implements, Catalog catalog, Documents documents,  Context context)
        {
            if (implements == null)
            {
                return new List<WorkItemOperation>();
            }
            return implements
                .Where(x => x != null)
                .Select(x => Map(x, catalog, documents, context))
                .ToList();
        }

        private WorkItemOperation Map(Implement cdfImplement, Catalog catalog, Documents documents, Context context)
        {
            if (cdfImplement == null)
            {
                return null;
            }

            var workItemOperation = new WorkItemOperation
            {
                EquipmentConfigurationIds = FindAndMapEquipmentConfiguration(cdfImplement, catalog, context),
                Description = cdfImplement.Name
            };
            documents.AddToCollection(workItemOperation);
            return workItemOperation;
        }

        /// <summary>
        /// Returns an empty list when the equipment configuration mapper returns null; otherwise it
        /// returns a list holding that configuration's single reference id.
        /// </summary>
        private List<int> FindAndMapEquipmentConfiguration(Implement cdfImplement, Catalog catalog, Context context)
        {
            var adaptImplement = _implementMapper.Map(cdfImplement, catalog, context);
            // The lookup uses the reference id of the implement mapped on the previous line, so
            // that mapping must happen first.
            var adaptImplementConfig = FindImplementConfig(adaptImplement.Id.ReferenceId, catalog);
            var hitchtype = cdfImplement.ImplementDefinition?.ImplementSettings?.HitchType;
            var adaptImplementConfigId = _equipmentConfigurationMapper.Map(hitchtype, adaptImplementConfig, catalog);
            if (adaptImplementConfigId != null)
            {
                return new List<int>
                {
                    adaptImplementConfigId.Id.ReferenceId
                };
            }
            return new List<int>();
        }

        /// <summary>
        /// Takes the first device element configuration whose DeviceElementId matches. The "as"
        /// cast gives null when that match is not an ImplementConfiguration.
        /// </summary>
        private ImplementConfiguration FindImplementConfig(int implementId, Catalog catalog)
        {
            return catalog.FindBy<DeviceElementConfiguration>(c =>
                c.FirstOrDefault(x => x.DeviceElementId == implementId)) as ImplementConfiguration;
        }
    }
}
