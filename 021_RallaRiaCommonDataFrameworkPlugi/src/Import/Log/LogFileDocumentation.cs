using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// The documentation of one log file: its session is mapped (with its streams over the file's
    /// time-space chunks) when asked for.
    /// </summary>
    public class LogFileDocumentation : IDocumentation
    {
        private readonly ILogFile _logFile;
        private readonly ISetupModel _setupModel;
        private readonly ImportSettings _importSettings;
        private readonly ISessionContextMapper _sessionContextMapper;

        public LogFileDocumentation(ILogFile logFile, ISetupModel setupModel, ImportSettings importSettings)
            : this(logFile, setupModel, importSettings, new SessionContextMapper())
        {
        }

        public LogFileDocumentation(ILogFile logFile, ISetupModel setupModel, ImportSettings importSettings, ISessionContextMapper sessionContextMapper)
        {
            _logFile = logFile;
            _setupModel = setupModel;
            _importSettings = importSettings;
            _sessionContextMapper = sessionContextMapper;
            // A session_guid that is missing or unparseable gives a new Guid on each construction,
            // so the Id is then not stable across loads.
            Id = Guid.TryParse(logFile.SessionContext?.session_guid, out var id) ? id : Guid.NewGuid();
        }

        public Guid Id { get; }
        public ObjectModel.Setup.Field Field { get; set; }
        public ObjectModel.Setup.Task Task { get; set; }
        public DisplayInformation DisplayInformation { get; set; }
        public DocumentationProperties Properties { get; set; } = new DocumentationProperties();

        public IEnumerable<SessionContext> GetSessions()
        {
            // Always a single session, mapped lazily: the work runs on enumeration and again on
            // every enumeration.
            yield return _sessionContextMapper.Map(_logFile.SessionContext, _setupModel, new StreamFactory(_logFile.TimeSpaceChunks), _importSettings);
        }

        /// <summary>
        /// Nothing is held that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
