using System.Collections.Generic;
using System.Linq;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Maps object model work definitions to their card form, the reverse of the import mapper.
    /// </summary>
    public class WorkDefinitionMapper : IWorkDefinitionMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        private readonly IGuidanceUseMapper _guidanceUseMapper;
        private readonly IOperationSetupMapper _operationSetupMapper;
        private readonly IJobStatusMapper _jobStatusMapper;
        private readonly IWorkAssignmentMapper _workAssignmentMapper;

        /// <summary>
        /// Builds the default mappers; the other constructor lets each one be swapped out.
        /// </summary>
        public WorkDefinitionMapper() : this(new UniqueNamedEntityMapper(), new GuidanceUseMapper(), new OperationSetupMapper(), new JobStatusMapper(), new WorkAssignmentMapper()) { }

        public WorkDefinitionMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper, IGuidanceUseMapper guidanceUseMapper,
            IOperationSetupMapper operationSetupMapper, IJobStatusMapper jobStatusMapper, IWorkAssignmentMapper workAssignmentMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
            _guidanceUseMapper = guidanceUseMapper;
            _operationSetupMapper = operationSetupMapper;
            _jobStatusMapper = jobStatusMapper;
            _workAssignmentMapper = workAssignmentMapper;
        }

        public List<sm.WorkDefinition> Map(List<ObjectModel.Setup.WorkDefinition> comWorkDefinitions)
        {
            // A null list gives an empty list and null entries are dropped, but an entry the
            // entity mapper turns into null stays in the result as a null element.
            return comWorkDefinitions?.Where(x => x != null).Select(Map).ToList() ?? new List<sm.WorkDefinition>();
        }

        private sm.WorkDefinition Map(ObjectModel.Setup.WorkDefinition comWorkDefinition)
        {
            // The unique-named-entity mapper creates the card object, so the rest is filled only
            // when it returns one.
            var workDefinition = _uniqueNamedEntityMapper.Map<sm.WorkDefinition>(comWorkDefinition);
            if (workDefinition == null)
            {
                return null;
            }

            workDefinition.Guidance = _guidanceUseMapper.Map(comWorkDefinition.Guidance);
            workDefinition.Operation = _operationSetupMapper.Map(comWorkDefinition.Operations);
            workDefinition.Sequence = comWorkDefinition.Sequence;
            workDefinition.Status = _jobStatusMapper.Map(comWorkDefinition.Status);
            workDefinition.SettingsConfiguration = comWorkDefinition.SettingsConfiguration;
            workDefinition.Flag = comWorkDefinition.Flags;
            workDefinition.WorkAssignments = _workAssignmentMapper.Map(comWorkDefinition.WorkAssignments);
            workDefinition.WorkDescription = comWorkDefinition.WorkDescription;
            workDefinition.Instructions = comWorkDefinition.Instructions;
            // A new card work location is built only when the source has one, and only its
            // boundary and field references are copied.
            workDefinition.WorkLocation = comWorkDefinition.WorkLocation == null ? null : new sm.WorkLocation
            {
                BoundaryRef = comWorkDefinition.WorkLocation.BoundaryRef,
                FieldRef = comWorkDefinition.WorkLocation.FieldRef
            };
            workDefinition.ExternalReferenceID = comWorkDefinition.ExternalReferenceId;
            workDefinition.SeasonRef = comWorkDefinition.SeasonRef;
            return workDefinition;
        }
    }
}
