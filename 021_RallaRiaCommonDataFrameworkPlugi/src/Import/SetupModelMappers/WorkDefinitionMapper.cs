/*
 * Builds setup-model work definitions from card-model ones. The unique entity mapper first creates
 * the WorkDefinition with its identity fields. The remaining properties are then filled either by
 * copying values directly or by passing them through dedicated mappers for guidance, operations,
 * status and work assignments. All five collaborators are supplied through the second constructor
 * or created by the parameterless one. The list method drops null inputs and returns an empty list
 * for a null list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class WorkDefinitionMapper : IWorkDefinitionMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IJobStatusMapper _jobStatusMapper;
        private readonly IOperationSetupMapper _operationSetupMapper;
        private readonly IGuidanceUseMapper _guidanceUseMapper;
        private readonly IWorkAssignmentMapper _workAssignmentMapper;

        public WorkDefinitionMapper() : this(new UniqueEntityMapper(), 
                                             new JobStatusMapper(),
                                             new OperationSetupMapper(),
                                             new GuidanceUseMapper(),
                                             new WorkAssignmentMapper())
        {
            
        }

        public WorkDefinitionMapper(IUniqueEntityMapper uniqueEntityMapper, 
            IJobStatusMapper jobStatusMapper, 
            IOperationSetupMapper operationSetupMapper,
            IGuidanceUseMapper guidanceUseMapper,
            IWorkAssignmentMapper workAssignmentMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _jobStatusMapper = jobStatusMapper;
            _operationSetupMapper = operationSetupMapper;
            _guidanceUseMapper = guidanceUseMapper;
            _workAssignmentMapper = workAssignmentMapper;
        }

        public List<WorkDefinition> Map(List<CardModel.SetupModel.WorkDefinition> gen4WorkDefinitions)
        {
            // Unlike VarietyLocatorMapper, this method does not filter null results from the
            // per-item map, so the list can hold null entries.
            return gen4WorkDefinitions?.Where(x => x!=null).Select(Map).ToList() ?? new List<WorkDefinition>();
        }

        private WorkDefinition Map(CardModel.SetupModel.WorkDefinition gen4WorkDefinition)
        {
            var workDefinition = _uniqueEntityMapper.Map<WorkDefinition>(gen4WorkDefinition);

            // If the base mapping produces nothing, none of the other source fields are read.
            if (workDefinition == null)
            {
                return null;
            }

            workDefinition.Guidance = _guidanceUseMapper.Map(gen4WorkDefinition.Guidance);
            // Source and target names differ in places: Operation becomes Operations, Flag becomes
            // Flags, and ExternalReferenceID becomes ExternalReferenceId.
            workDefinition.Operations = _operationSetupMapper.Map(gen4WorkDefinition.Operation);
            workDefinition.Sequence = gen4WorkDefinition.Sequence;
            workDefinition.Status = _jobStatusMapper.Map(gen4WorkDefinition.Status);
            workDefinition.SettingsConfiguration = gen4WorkDefinition.SettingsConfiguration;
            workDefinition.Flags = gen4WorkDefinition.Flag;
            workDefinition.WorkAssignments = _workAssignmentMapper.Map(gen4WorkDefinition.WorkAssignments);
            workDefinition.WorkDescription = gen4WorkDefinition.WorkDescription;
            workDefinition.Instructions = gen4WorkDefinition.Instructions;
            // WorkLocation is rebuilt as a new object that holds only the boundary and field
            // references; a null source location stays null.
            workDefinition.WorkLocation = gen4WorkDefinition.WorkLocation == null ? null : new WorkLocation
            {
                BoundaryRef = gen4WorkDefinition.WorkLocation.BoundaryRef,
                FieldRef = gen4WorkDefinition.WorkLocation.FieldRef
            };
            workDefinition.ExternalReferenceId = gen4WorkDefinition.ExternalReferenceID;
            workDefinition.SeasonRef = gen4WorkDefinition.SeasonRef;

            return workDefinition;
        }
    }
}
