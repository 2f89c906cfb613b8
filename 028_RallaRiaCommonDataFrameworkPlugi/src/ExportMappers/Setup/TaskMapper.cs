/*
 * Turns common-model tasks into RCD task models that are registered in an ISetup. A task whose Id
 * the setup already holds is reused. Otherwise a new one is built and appended to setup.Tasks. The
 * sub-mappers fill in the machine, operator, operations and implements, and each of them gets the
 * same setup. The two-argument constructor wires in default sub-mappers, and the other constructor
 * takes them ready made.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class TaskMapper : ITaskMapper
    {
        private readonly IOperationMapper _operationMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        public TaskMapper(IRcdModelFactory factory, IMapperFactory mapperFactory) : this(factory, new OperationMapper(factory), new MachineMapper(factory), new ImplementMapper(factory, mapperFactory), new OperatorMapper(factory), new EntityMapper())
        {
        }

        public TaskMapper(IRcdModelFactory factory, IOperationMapper operationMapper, IMachineMapper machineMapper, IImplementMapper implementMapper, IOperatorMapper operatorMapper, IEntityMapper entityMapper)
        {
            _operationMapper = operationMapper;
            _machineMapper = machineMapper;
            _implementMapper = implementMapper;
            _operatorMapper = operatorMapper;
            _entityMapper = entityMapper;
            _factory = factory;
        }

        /// <summary>
        /// A null list yields null. A null element yields a null entry in the result, so the
        /// indexes still match the input.
        /// </summary>
        public IList<ITask> Map(IList<Task> commonObjectTasks, ISetup setup)
        {
              if (commonObjectTasks == null)
                return null;

            return commonObjectTasks.Select(t => Map(t, setup)).ToList();
        }

        public ITask Map(Task task, ISetup setup)
        {
            if (task == null)
                return null;

            // Looking the task up by Id first keeps each task to a single model in the setup when
            // it is mapped more than once.
            return setup.FindTask(task.Id) ?? CreateAndAddTask(task, setup);
        }

        private ITask CreateAndAddTask(Task task, ISetup setup)
        {
            // The list must exist before CreateTask runs, because CreateTask reads the task names
            // from it.
            if(setup.Tasks == null)
                setup.Tasks = new List<ITask>();

            var taskModel = CreateTask(task, setup);
            // The task is added only once it is fully built. The names passed to the entity mapper
            // therefore leave out this new task, and the sub-mappers called during the build
            // cannot find it by Id.
            setup.Tasks.Add(taskModel);
            return taskModel;
        }
        
        private ITask CreateTask(Task task, ISetup setup)
        {
            var taskModel = _factory.CreateTask(task.Id, NameSanitizer.Clean(task.Name));
            var eicSetupTasks = setup.Tasks.Select(t => t.Name).ToList();

            _entityMapper.Map(task, taskModel, eicSetupTasks);
            // A null comment is stored as an empty string.
            taskModel.Comment = task.Comment ?? string.Empty;
            taskModel.Machine = _machineMapper.Map(task.Machine, setup);
            taskModel.Operator = _operatorMapper.Map(task.Operator, setup);

            // Operations and implements are assigned only when the source has them. Otherwise the
            // factory's value stays in place.
            if (task.Operations != null)
                taskModel.Operations = _operationMapper.Map(task.Operations, setup);

            if (task.Implements != null)
                taskModel.Implements = _implementMapper.Map(task.Implements, setup);

            return taskModel;
        }
    }
}
