using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class TaskMapper.
    /// </summary>
    public class TaskMapper : ITaskMapper
    {
        /// <summary>
        /// The _task hydrator
        /// </summary>
        private readonly ITaskHydrator _taskHydrator;

        /// <summary>
        /// The _entity mapper
        /// </summary>
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskMapper"/> class.
        /// </summary>
        public TaskMapper()
            : this(new TaskHydrator())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskMapper" /> class.
        /// </summary>
        /// <param name="taskHydrator">The task hydrator.</param>
        public TaskMapper(ITaskHydrator taskHydrator)
        {
            _taskHydrator = taskHydrator;
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// Maps the specified eic setup.
        /// </summary>
        /// <param name="eicSetup">The eic setup.</param>
        /// <param name="setupModel">The setup model.</param>
        /// <returns>List&lt;Task&gt;.</returns>
        public List<Task> Map(ISetup eicSetup, ISetupModel setupModel)
        {
            // Jobs appear only in this guard; when Tasks is null but Jobs is not, the result is
            // still an empty list.
            if (eicSetup.Tasks == null && eicSetup.Jobs == null)
            {
                return new List<Task>();
            }

            var taskElements = new List<Task>();

            if (eicSetup.Tasks != null)
            {
                // Each task goes through the lookup-or-create path, so repeated IDs give the same
                // Task instance again, and each is added to setupModel.Tasks once.
                taskElements = eicSetup.Tasks.Select(t => Map(t, setupModel)).ToList();
            }
                
            return taskElements;
        }

        /// <summary>
        /// Maps the specified eic task.
        /// </summary>
        /// <param name="task">The eic task.</param>
        /// <param name="setupModel">The setup model.</param>
        /// <returns>Task.</returns>
        public Task Map(ITask task, ISetupModel setupModel)
        {
            if (task == null)
            {
                return null;
            }

            // A task whose ID is already in the model is returned as it is and not hydrated again.
            return setupModel.FindTask(task.ID) ?? CreateAndAddTask(task, setupModel);
        }

        /// <summary>
        /// Creates the and add task.
        /// </summary>
        /// <param name="task">The eic task.</param>
        /// <param name="setupModel">The setup model.</param>
        /// <returns>Task.</returns>
        private Task CreateAndAddTask(ITask task, ISetupModel setupModel)
        {
            // The task is hydrated before it is added to the model, so while its dependents are
            // mapped FindTask cannot yet see it.
            var cdfTask = CreateTask(task, setupModel);

            if (setupModel.Tasks == null)
            {
                setupModel.Tasks = new List<Task>();
            }

            setupModel.Tasks.Add(cdfTask);

            return cdfTask;
        }

        /// <summary>
        /// Creates the task.
        /// </summary>
        /// <param name="task">The eic task.</param>
        /// <param name="setupModel">The setup model.</param>
        /// <returns>Task</returns>
        private Task CreateTask(ITask task, ISetupModel setupModel)
        {
            var cdfTask = _entityMapper.Map<Task>(task);
            _taskHydrator.Hydrate(cdfTask, task, setupModel);
            return cdfTask;
        }
    }
}
