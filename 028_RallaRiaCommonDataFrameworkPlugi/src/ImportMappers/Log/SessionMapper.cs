/*
 * Turns one log block of a log stream into a session context by running a chain of injected
 * mappers over the block's configuration. The setup model is mapped first because the field,
 * equipment, operations and every ID lookup go through it. The equipment model's main frame then
 * feeds both the operations mapper and the planting mapper. After the context is filled, row
 * working elements from the planting context are attached to the equipment data uses of the
 * operations context's product allocations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.UnitSystem;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;
using ISetupMapper = RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup.ISetupMapper;
using SetupMapper = RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup.SetupMapper;
using IFieldMapper = RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup.IFieldMapper;
using FieldMapper = RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup.FieldMapper;


namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class SessionMapper : ISessionMapper
    {
        private readonly IEquipmentModelMapper _equipmentModelMapper;

        private readonly IOperationsContextMapper _operationsContextMapper;

        private readonly ISetupMapper _setupMapper;

        private readonly ISimplePlantingContextMapper _simplePlantingContextMapper;

        private readonly IFieldMapper _fieldMapper;

        private readonly ILoadMapper _loadMapper;

        private readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;

        /// <summary>
        /// Wires the default concrete mappers and passes the same spatial processor to the
        /// equipment model mapper that this class later reads dynamics settings from.
        /// </summary>
        public SessionMapper(ILogStreamSpatialProcessor spatialProcessor) :
            this(spatialProcessor, new EquipmentModelMapper(spatialProcessor), new OperationsContextMapper(), new SetupMapper(), new SimplePlantingContextMapper(), new FieldMapper(), new LoadMapper())
        {
        }

        public SessionMapper(ILogStreamSpatialProcessor logStreamSpatialProcessor, IEquipmentModelMapper equipmentModelMapper, IOperationsContextMapper operationsContextMapper, ISetupMapper setupMapper, ISimplePlantingContextMapper simplePlantingContextMapper, IFieldMapper fieldMapper, ILoadMapper loadMapper)
        {
            _logStreamSpatialProcessor = logStreamSpatialProcessor;
            _equipmentModelMapper = equipmentModelMapper;
            _operationsContextMapper = operationsContextMapper;
            _setupMapper = setupMapper;
            _simplePlantingContextMapper = simplePlantingContextMapper;
            _fieldMapper = fieldMapper;
            _loadMapper = loadMapper;
        }

        public SessionContext Map(ILogStream logStream, ILogBlock logBlock, UnitSystem? unitSystem)
        {
            var setupModel = _setupMapper.Map(logBlock.ConfigBlock.Setup, unitSystem);
            var field = _fieldMapper.Map(logStream.Field, setupModel);

            var equipmentModel = _equipmentModelMapper.Map(logBlock.ConfigBlock, setupModel);

            // This is null when the equipment model, its frames or a main frame is missing, and
            // the downstream mappers then receive that null.
            var mainFrame = equipmentModel?.Frames?.FirstOrDefault(f => f.FrameType == FrameType.Main);

            var operationsContext = _operationsContextMapper.Map(logBlock.ConfigBlock.TaskRegion.LogOperations, setupModel, mainFrame, _logStreamSpatialProcessor.EquipmentDynamicsSettings);

            // A null or empty machine list gives Guid.Empty, which is then passed to FindMachine
            // like any other ID; tasks and jobs follow the same rule.
            var machineGuid = logBlock.ConfigBlock.Setup.Machines != null && logBlock.ConfigBlock.Setup.Machines.Any()
                ? logBlock.ConfigBlock.Setup.Machines.First().ID
                : Guid.Empty;

            var taskGuid = logBlock.ConfigBlock.Setup.Tasks != null && logBlock.ConfigBlock.Setup.Tasks.Any()
                ? logBlock.ConfigBlock.Setup.Tasks.First().ID
                : Guid.Empty;

            var jobGuid = logBlock.ConfigBlock.Setup.Jobs != null && logBlock.ConfigBlock.Setup.Jobs.Any()
                ? logBlock.ConfigBlock.Setup.Jobs.First().ID
                : Guid.Empty;

            var task = setupModel.FindTask(taskGuid);

            // Client and Farm are null when any link of the field chain is missing. Implements is
            // a deferred Select, so FindImplement runs each time that sequence is enumerated.
            // TimeInterval truncates the log interval, so 2.9 becomes 2, and a missing interval
            // gives 0. Load uses only the first log operation and passes null when there is none.
            var context = new SessionContext
            {
                Id = logBlock.ConfigBlock.TaskRegion.ID,
                EquipmentModel = equipmentModel,
                CropYear = logBlock.ConfigBlock.TaskRegion.CropSeason,
                OperationsContext = operationsContext,
                SimplePlantingContext = _simplePlantingContextMapper.Map(logBlock.ConfigBlock.TaskRegion.LogOperations, mainFrame, operationsContext),
                Client = field?.Farm?.Client,
                Farm = field?.Farm,
                Field = field,
                Task = task,
                Job = setupModel.FindJob(jobGuid),
                Machine = setupModel.FindMachine(machineGuid),
                Implements = logBlock.ConfigBlock.Setup.Implements.Select(i => setupModel.FindImplement(i.ID)),
                TimeInterval = (logBlock.ConfigBlock.TaskRegion.LogInterval != null) ? (int)logBlock.ConfigBlock.TaskRegion.LogInterval.SourceValue : 0,
                StartTime = logBlock.ConfigBlock.TaskRegion.UtcTimeStamp,
                Load = _loadMapper.Map(logBlock.ConfigBlock.TaskRegion.LogOperations.FirstOrDefault()),
                Comment = logBlock.ConfigBlock.TaskRegion.Comment
            };

            // The operator is set only when the setup lists at least one, and the first one's ID
            // is used.
            if (logBlock.ConfigBlock.Setup.Operators.Any())
            {
                context.EquipmentOperator = setupModel.FindOperator(logBlock.ConfigBlock.Setup.Operators.First().ID);
            }

            // This runs last because it needs both the finished planting context and the
            // operations context's allocations.
            UpdateWorkingElements(context.SimplePlantingContext, operationsContext.ProductAllocations);

            return context;
        }

        /// <summary>
        /// Handles each allocation that has a crop and at least one variety. It gathers row
        /// elements from the assignments matching that crop Id and the allocation's first variety
        /// Id. Each equipment data use then gets the elements whose working data include its own
        /// working data Id. The method returns early when there are no variety assignments.
        /// </summary>
        private void UpdateWorkingElements(SimplePlantingContext simplePlantingContext, IEnumerable<ProductAllocation> productAllocations)
        {
            if (simplePlantingContext?.VarietyAssignments == null || !simplePlantingContext.VarietyAssignments.Any())
            {
                return;
            }

            //Find Row Working Data and attach it to appropriate equipmentDataUses
            foreach (var productAllocation in productAllocations)
            {
                // Allocations without a crop or variety are skipped, which leaves the
                // WorkingElements of their data uses untouched.
                if (productAllocation.Crop == null || !productAllocation.Products.CropVarieties.Any())
                {
                    continue;
                }

                foreach (var equipmentDataUse in productAllocation.EquipmentDataUses)
                {
                    var workingElements = simplePlantingContext
                        .VarietyAssignments
                        .Where(x => x.Crop != null)
                        .Where(x => x.Crop.Id == productAllocation.Crop.Id)
                        .Where(x => x.CropVariety.Id == productAllocation.Products.CropVarieties.First().Id)
                        .SelectMany(x => x.RowElements)
                        .ToList();

                    // The list is built once per data use, but this Where stays deferred and is
                    // evaluated whenever WorkingElements is read.
                    equipmentDataUse.WorkingElements = workingElements.Where(x =>
                        x.WorkingData.Any(y => y.Id == equipmentDataUse.WorkingData.Id));
                }
            }
        }

    }
}
