/*
 * Builds setup-model tasks from the card model's work descriptors, reusing any task the target
 * setup model already holds for a descriptor's guid and otherwise creating one. A new task takes
 * its implements, machine and operator from the job whose WorkDescription matches the descriptor's
 * guid. The task is then appended to the target model's task list. The job, implement and machine
 * mappers receive both models, while the operator mapper gets only the card-model operator.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class TaskMapper : ITaskMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        private readonly IJobMapper _jobMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IOperatorMapper _operatorMapper;

        public TaskMapper() : this(new UniqueNamedEntityMapper(), new JobMapper(), new ImplementMapper(),
            new MachineMapper(), new OperatorMapper())
        {
        }

        public TaskMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper, IJobMapper jobMapper, IImplementMapper implementMapper,
            IMachineMapper machineMapper, IOperatorMapper operatorMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
            _jobMapper = jobMapper;
            _implementMapper = implementMapper;
            _machineMapper = machineMapper;
            _operatorMapper = operatorMapper;
        }

        public List<ObjectModel.Setup.Task> Map(SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel)
        {
            // Descriptors with a null or empty guid are dropped before mapping, and a null model
            // or descriptor list gives an empty list rather than null.
            var tasks = gen4SetupModel?.WorkDescriptor?
                .Where(x => !string.IsNullOrEmpty(x?.StringGuid))
                .Select(w => Map(w, gen4SetupModel, comSetupModel))
                .ToList();
            return tasks ?? new List<ObjectModel.Setup.Task>();
        }

        private ObjectModel.Setup.Task Map(WorkDescriptor workDescriptor, SetupModel gen4SetupModel,
            ObjectModel.Setup.SetupModel comSetupModel)
        {
            if (string.IsNullOrEmpty(workDescriptor?.StringGuid))
            {
                return null;
            }

            // Guid.Parse throws FormatException on a malformed guid string.
            return comSetupModel.FindTask(Guid.Parse(workDescriptor.StringGuid)) ??
                    this.CreateAndAddTask(workDescriptor, gen4SetupModel, comSetupModel);
        }

        private ObjectModel.Setup.Task CreateAndAddTask(WorkDescriptor workDescriptor, SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel)
        {
            var task = _uniqueNamedEntityMapper.Map<ObjectModel.Setup.Task>(workDescriptor);

            if (comSetupModel.Tasks == null)
            {
                comSetupModel.Tasks = new List<ObjectModel.Setup.Task>();
            }

            // A job already in the target model wins. Otherwise the first card-model job with a
            // matching WorkDescription is mapped, and that lookup can pass null to the job mapper.
            var job = comSetupModel.Jobs?.FirstOrDefault(j => j.WorkDescription == workDescriptor.StringGuid) ?? 
                _jobMapper.Map(gen4SetupModel.Job?.FirstOrDefault(j => j.WorkDescription == workDescriptor.StringGuid), gen4SetupModel, comSetupModel);

            if (job != null)
            {
                // Implement ids are gathered from every work assignment and deduplicated. For
                // assignments with implements [A, B] and [B, C] the ids are A, B, C, and the
                // card-model implements are kept in their own list order.
                var implementIds = job.WorkAssignments.SelectMany(x => x.Implements).Distinct();
                task.Implements = gen4SetupModel.Implement?.Where(x => implementIds.Contains(x.StringGuid))
                    .Select(i => _implementMapper.Map(i, gen4SetupModel, comSetupModel)).ToList() ?? new List<ObjectModel.Setup.Implement>();

                // Machine and operator come only from the first work assignment, even when later
                // assignments name different ones.
                var machineId = job.WorkAssignments.Select(x => x.Machine).FirstOrDefault();
                task.Machine = _machineMapper.Map(gen4SetupModel.Machine?.FirstOrDefault(x => x.StringGuid == machineId),
                    gen4SetupModel, comSetupModel);

                var operatorId = job.WorkAssignments.Select(x => x.Operator).FirstOrDefault();
                task.Operator = _operatorMapper.Map(gen4SetupModel.Operator?.FirstOrDefault(x => x.StringGuid == operatorId));
            }
            else
            {
                // Without a job the task still gets empty implement and operation lists, and
                // Operations is set only on this branch.
                task.Implements = new List<ObjectModel.Setup.Implement>();
                task.Operations = new List<ObjectModel.Setup.Operation>();
            }

            comSetupModel.Tasks.Add(task);

            return task;
        }
    }
}
