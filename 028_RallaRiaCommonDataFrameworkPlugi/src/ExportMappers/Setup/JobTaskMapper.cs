/*
 * Builds the task for one job. The task id comes from WorkDescription when that parses as a GUID,
 * otherwise it is random. Only the job's first work assignment is read, and its machine,
 * implements and operator references are resolved in the common model and mapped into setup types.
 * Names of tasks already attached to jobs in the setup go to the entity mapper with the job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class JobTaskMapper : IJobTaskMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IMachineMapper _machineMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly ITaskMapper _taskMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IOperationMapper _operationMapper;
        private readonly IEntityMapper _entityMapper;

        public JobTaskMapper(IRcdModelFactory factory, IMapperFactory mapperFactory)
            : this(
                factory,
                new OperationMapper(factory),
                new MachineMapper(factory),
                new ImplementMapper(factory, mapperFactory),
                new TaskMapper(factory, mapperFactory),
                new OperatorMapper(factory),
                new EntityMapper())
        {
        }

        public JobTaskMapper(
            IRcdModelFactory factory,
            IOperationMapper operationMapper,
            IMachineMapper machineMapper,
            IImplementMapper implementMapper,
            ITaskMapper taskMapper,
            IOperatorMapper operatorMapper,
            IEntityMapper entityMapper
            )
        {
            _factory = factory;
            _machineMapper = machineMapper;
            _implementMapper = implementMapper;
            _taskMapper = taskMapper;
            _operatorMapper = operatorMapper;
            _entityMapper = entityMapper;
            _operationMapper = operationMapper;
        }

        public IJobTask Map(Job job, ISetupModel commonModelSetup, ISetup setup)
        {
            if (job == null)
            {
                return null;
            }
            // Stays empty when the setup has no job list yet.
            var existingTaskNames = new List<string>();
            if (setup.Jobs != null)
            {
                existingTaskNames = setup.Jobs.Select(j => j.Task).Select(t => t.Name).ToList();
            }
            Guid guid;
            // For example, a WorkDescription of null or "abc" fails TryParse, so the task gets a
            // new random id that differs on every export.
            if (!Guid.TryParse(job.WorkDescription, out guid))
            {
                guid = Guid.NewGuid();
            }

            var rcdJobTask = _factory.CreateJobTask(guid, job.Name.Clean());
            _entityMapper.Map(job, rcdJobTask, existingTaskNames);
            // Set after the entity mapper runs, so the chosen guid is the final ID whatever the
            // entity mapper wrote.
            rcdJobTask.ID = guid;
            // The comment keeps the raw name, or an empty string when it is null, while the task
            // name uses the cleaned name.
            rcdJobTask.Comment = job.Name ?? "";
            // Any work assignments after the first are ignored.
            var workAssignment = job?.WorkAssignments?.FirstOrDefault();
            if (workAssignment != null)
            {
                if (!string.IsNullOrEmpty(workAssignment.Machine))
                {
                    // A non-empty machine reference that is not a GUID makes Guid.Parse throw,
                    // which fails the whole job in JobMapper.CreateJob.
                    var cdfMachine = commonModelSetup.FindMachine(System.Guid.Parse(workAssignment.Machine));
                    rcdJobTask.Machine = _machineMapper.Map(cdfMachine, setup);
                }
                if (workAssignment.Implements != null)
                {
                    // Matching compares each implement's Id string with the assignment's strings.
                    // The result follows the common model's implement order, and references that
                    // match nothing are dropped.
                    var cdfImplements =
                        commonModelSetup.Implements.Where(x => workAssignment.Implements.Contains(x.Id.ToString()))
                            .ToList();
                    rcdJobTask.Implements = _implementMapper.Map(cdfImplements, setup);
                }

                if (!string.IsNullOrEmpty(workAssignment.Operator))
                {
                    // Like the machine reference, a malformed operator reference throws from
                    // Guid.Parse.
                    var cdfOperator = commonModelSetup.FindOperator(System.Guid.Parse(workAssignment.Operator));
                    rcdJobTask.Operator = _operatorMapper.Map(cdfOperator, setup);
                }
            }

            return rcdJobTask;
        }
    }
}
