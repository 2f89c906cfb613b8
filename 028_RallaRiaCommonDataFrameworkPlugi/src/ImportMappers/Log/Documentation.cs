/*
 * Wraps one log stream as an importable documentation item. The constructor imports the stream and
 * immediately maps its field, farm, client, task and display information, while sessions are
 * mapped only when GetSessions is called. The convenience constructors build default mappers and
 * hand one spatial processor both to the session mapper and to the instance, so Prepare in
 * GetSessions acts on the processor the session mapper was given. Disposing the instance disposes
 * the log stream.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;
using RallaRia.Representation.UnitSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using DisplayInformation = RallaRia.CommonDataFramework.ObjectModel.Setup.DisplayInformation;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class Documentation : IDocumentation, IDisposable
    {
        public Guid Id { get; set; }
        public Field Field { get; set; }
        public Task Task { get; set; }
        public DisplayInformation DisplayInformation { get; set; }
        public DocumentationProperties Properties { get; set; }

        /// <summary>
        /// Creates the default mappers and chains through the private constructor, so the spatial
        /// processor created here can be used twice.
        /// </summary>
        public Documentation(ILogStream logStream, EquipmentDynamicsSettings equipmentDynamicsSettings, UnitSystem? unitSystem) : this
        (
            logStream,
            unitSystem,
            new FieldMapper(),
            new TaskMapper(),
            new FarmMapper(),
            new ClientMapper(),
            new LogStreamSpatialProcessor(logStream, equipmentDynamicsSettings),
            new DisplayInformationMapper()
        )
        { }

        /// <summary>
        /// Passes spatialProcessor twice: once inside the new SessionMapper and once as the
        /// instance's own processor.
        /// </summary>
        private Documentation(ILogStream logStream, UnitSystem? unitSystem, FieldMapper fieldMapper, TaskMapper taskMapper, FarmMapper farmMapper, ClientMapper clientMapper, LogStreamSpatialProcessor spatialProcessor, DisplayInformationMapper displayInformationMapper)
            : this(logStream, unitSystem, new SessionMapper(spatialProcessor), fieldMapper, taskMapper, farmMapper, clientMapper, spatialProcessor, displayInformationMapper)
        { }

        public Documentation(ILogStream logStream, UnitSystem? unitSystem, ISessionMapper sessionMapper, IFieldMapper fieldMapper, ITaskMapper taskMapper, IFarmMapper farmMapper, IClientMapper clientMapper, ILogStreamSpatialProcessor logStreamSpatialProcessor, IDisplayInformationMapper displayInformationMapper)
        {
            _logStream = logStream;
            _unitSystem = unitSystem;
            _sessionMapper = sessionMapper;
            _logStreamSpatialProcessor = logStreamSpatialProcessor;

            // The stream is imported before its Field, Task and display details are read below.
            _logStream.Import();

            // Field, farm, client and task are all mapped against this one setup model.
            var setupModel = new SetupModel();

            Field = fieldMapper.Map(_logStream.Field, setupModel);
            // Farm and client are mapped only when present, and a null stream field skips both
            // while Field keeps whatever fieldMapper returned.
            if (_logStream.Field?.Farm != null)
            {
                Field.Farm = farmMapper.Map(_logStream.Field.Farm, setupModel);
                if (_logStream.Field.Farm.Client != null)
                {
                    Field.Farm.Client = clientMapper.Map(_logStream.Field.Farm.Client, setupModel);
                }
            }

            Task = taskMapper.Map(_logStream.Task, setupModel);

            DisplayInformation = displayInformationMapper.Map(_logStream);
        }

        public IEnumerable<SessionContext> GetSessions()
        {
            _logStreamSpatialProcessor.Prepare();
            // The processor is prepared first, and ToList maps every log block now, so each call
            // repeats Prepare and the full session mapping.
            return _logStream.LogBlocks.Select(logBlock => _sessionMapper.Map(_logStream, logBlock, _unitSystem)).ToList();
        }

        public void Dispose()
        {
            _logStream.Dispose();
        }

        readonly ILogStream _logStream;
        readonly UnitSystem? _unitSystem;
        readonly ISessionMapper _sessionMapper;
        readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;
    }
}
