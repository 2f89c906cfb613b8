using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using Operation = RallaRia.CommonDataFramework.ObjectModel.Setup.Operation;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class TaskHydrator.
    /// </summary>
    public class TaskHydrator : ITaskHydrator
    {
        /// <summary>
        /// The _operation mapper
        /// </summary>
        private readonly IOperationMapper _operationMapper;
        /// <summary>
        /// The _implement mapper
        /// </summary>
        private readonly IImplementMapper _implementMapper;
        /// <summary>
        /// The _machine mapper
        /// </summary>
        private readonly IMachineMapper _machineMapper;
        /// <summary>
        /// The _operator mapper
        /// </summary>
        private readonly IOperatorMapper _operatorMapper;

        /// <summary>
        /// Default wiring that uses concrete mappers; the other constructor takes substitutes.
        /// </summary>
        public TaskHydrator()
            : this(new OperationMapper(),
                  new ImplementMapper(),
                  new MachineMapper(),
                  new OperatorMapper())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskHydrator" /> class.
        /// </summary>
        /// <param name="operationMapper">The operation mapper.</param>
        /// <param name="implementMapper">The implement mapper.</param>
        /// <param name="machineMapper">The machine mapper.</param>
        /// <param name="operatorMapper">The operator mapper.</param>
        public TaskHydrator(
            IOperationMapper operationMapper,
            IImplementMapper implementMapper,
            IMachineMapper machineMapper,
            IOperatorMapper operatorMapper)
        {
            _operationMapper = operationMapper;
            _implementMapper = implementMapper;
            _machineMapper = machineMapper;
            _operatorMapper = operatorMapper;
        }

        /// <summary>
        /// Hydrates the specified CDF task.
        /// </summary>
        /// <param name="cdfTask">The CDF task.</param>
        /// <param name="eicTask">The eic task.</param>
        /// <param name="setupModel">The setup model.</param>
        public void Hydrate(Task cdfTask, ITask eicTask, ISetupModel setupModel)
        {
            // Implements, machine and operator are resolved through their mappers against the
            // shared setup model, so each can reuse entries the model already holds.
            cdfTask.Comment = eicTask.Comment;
            cdfTask.Implements = _implementMapper.Map(eicTask.Implements, setupModel);
            cdfTask.Machine = _machineMapper.Map(eicTask.Machine, setupModel);
            cdfTask.Operator = _operatorMapper.Map(eicTask.Operator, setupModel);
            cdfTask.Operations = GetOperations(eicTask, setupModel);
        }

        /// <summary>
        /// Gets the operations.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="setupModel">The setup model.</param>
        /// <returns>List&lt;Operation&gt;.</returns>
        private System.Collections.Generic.List<Operation> GetOperations(ITask task, ISetupModel setupModel)
        {
            var operations = _operationMapper.Map(task.Operations, setupModel);
            // A null result from the operation mapper becomes an empty list, so Operations is
            // never null after hydration.
            return operations ?? new System.Collections.Generic.List<Operation>();
        }
    }
}
