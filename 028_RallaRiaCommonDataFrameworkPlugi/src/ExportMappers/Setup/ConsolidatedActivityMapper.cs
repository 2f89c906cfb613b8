using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    /// <summary>
    /// Maps operators, tasks and jobs. Only jobs are gated by a license check.
    /// </summary>
    public class ConsolidatedActivityMapper : IConsolidatedActivityMapper
    {
        private readonly ITaskMapper _taskMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IJobMapper _jobMapper;
        private readonly LicenseManager _licenseManager;

        public ConsolidatedActivityMapper(IRcdModelFactory factory, IMapperFactory mapperFactory)
            : this(new TaskMapper(factory, mapperFactory), new OperatorMapper(factory), new JobMapper(factory, mapperFactory))
        {
        }

        public ConsolidatedActivityMapper(ITaskMapper taskMapper, IOperatorMapper operatorMapper, IJobMapper jobMapper)
        {
            _taskMapper = taskMapper;
            _operatorMapper = operatorMapper;
            _jobMapper = jobMapper;
            // Both constructors take the license manager from the singleton. It is not injected.
            _licenseManager = LicenseManager.Instance;
        }

        /// <summary>
        /// Maps the Common Model Operator to the RCD Operator object
        /// </summary>
        /// <param name="operators">List of the Common Model Operator</param>
        /// <param name="setup">RCD Setup Object</param>
        /// <returns>RCD Operators with mapped data</returns>
        public IList<IOperator> MapOperators(IList<Operator> operators, ISetup setup)
        {
            // Unlike ClientFarmFieldMapper, the result is passed through as is and may be null.
            return _operatorMapper.Map(operators, setup);
        }

        /// <summary>
        /// Maps the Common Model Task to the RCD Task object
        /// </summary>
        /// <param name="tasks">List of the Common Model Task</param>
        /// <param name="setup">RCD Setup Object</param>
        /// <returns>RCD Task with mapped data</returns>
        public IList<ITask> MapTasks(IList<Task> tasks, ISetup setup)
        {
            return _taskMapper.Map(tasks, setup);
        }

        /// <summary>
        /// Maps the Common Model Job to the RCD Job object
        /// </summary>
        /// <param name="commonModelSetup">the Common Model Setup</param>
        /// <param name="setup">RCD Setup Object</param>
        /// <returns>RCD Job with mapped data</returns>
        public IList<IJob> MapJobs(ISetupModel commonModelSetup, ISetup setup)
        {

            // No jobs yields null rather than an empty list. This check runs before the license
            // check, so a missing license fails only when there are jobs to export.
            if (commonModelSetup == null || commonModelSetup.Jobs == null || !commonModelSetup.Jobs.Any())
            {
                return null;
            }

            // Throws instead of skipping jobs, so an unlicensed export that contains jobs aborts.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.JobsAndOperators))
            {
                throw new LicenseRequiredException(LicenseFeature.JobsAndOperators);
            }

            return _jobMapper.Map(commonModelSetup, setup);
        }
    }
}
