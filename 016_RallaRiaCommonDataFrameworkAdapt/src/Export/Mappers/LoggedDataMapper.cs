/*
 * Converts the CDF object model into ADAPT LoggedData records, one per session of each
 * documentation entry. The public Map works in two passes over the same materialized documentation
 * list. The first pass registers each session's setup data (farm, field, grower, notes, person
 * roles, machine, implements and operation setup) in the catalog and adds loads to the documents.
 * The second pass is a lazy iterator that builds each LoggedData, calling the same helpers again
 * and looking up the loads the first pass stored. All sessions of one documentation share a
 * reference counter that decides when the documentation is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Interfaces;
using Farm = RallaRia.CommonDataFramework.ObjectModel.Setup.Farm;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Holds no state of its own beyond the injected mappers, so every result comes from the
    /// catalog, documents and object model passed into Map.
    /// </summary>
    public class LoggedDataMapper : ILoggedDataMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IGrowerMapper _growerMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly INoteMapper _noteMapper;
        private readonly IPersonRoleMapper _personRoleMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        private readonly IOperationDataMapper _operationDataMapper;
        private readonly IEquipmentConfigurationGroupMapper _equipmentConfigurationGroupMapper;
        private readonly IWorkItemMapper _workItemMapper;
        private readonly IWorkOrderMapper _workOrderMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly ILoadMapper _loadMapper;

        /// <summary>
        /// Parameterless constructor that wires in a new instance of each concrete mapper.
        /// </summary>
        public LoggedDataMapper() : this(
            new UniqueIdMapper(), 
            new FieldMapper(), 
            new GrowerMapper(), 
            new FarmMapper(),
            new ImplementMapper(), 
            new NoteMapper(), 
            new PersonRoleMapper(), 
            new TimeScopeMapper(),
            new OperationDataMapper(), 
            new EquipmentConfigurationGroupMapper(), 
            new WorkItemMapper(), 
            new WorkOrderMapper(),
            new MachineMapper(), 
            new LoadMapper())
        {
        }

        /// <summary>
        /// Stores each mapper as given, with no null checks, so a null argument fails only when
        /// that mapper is first used.
        /// </summary>
        public LoggedDataMapper(IUniqueIdMapper uniqueIdMapper, IFieldMapper fieldMapper, IGrowerMapper growerMapper, 
            IFarmMapper farmMapper, IImplementMapper implementMapper, INoteMapper noteMapper, 
            IPersonRoleMapper personRoleMapper, ITimeScopeMapper timeScopeMapper, IOperationDataMapper operationDataMapper, 
            IEquipmentConfigurationGroupMapper equipmentConfigurationGroupMapper, IWorkItemMapper workItemMapper, 
            IWorkOrderMapper workOrderMapper, IMachineMapper machineMapper, ILoadMapper loadMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _fieldMapper = fieldMapper;
            _growerMapper = growerMapper;
            _farmMapper = farmMapper;
            _implementMapper = implementMapper;
            _noteMapper = noteMapper;
            _personRoleMapper = personRoleMapper;
            _timeScopeMapper = timeScopeMapper;
            _operationDataMapper = operationDataMapper;
            _equipmentConfigurationGroupMapper = equipmentConfigurationGroupMapper;
            _workItemMapper = workItemMapper;
            _workOrderMapper = workOrderMapper;
            _machineMapper = machineMapper;
            _loadMapper = loadMapper;
        }

        /// <summary>
        /// Maps a CDF Info object returned from the CDP into a List of ADAPT LoggedData objects
        /// </summary>
        /// <param name="objectModel">The CDF object being mapped</param>
        /// <param name="catalog">The target ADAPT Catalog for the CDF object's Operation Data.</param>
        public IEnumerable<AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData> Map(IObjectModel objectModel, Catalog catalog, Documents documents)
        {
            // A null object model or a null Documentation collection yields an empty list, and
            // neither the catalog nor the documents are touched.
            if (objectModel?.Documentation == null)
            {
                return new List<AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData>();
            }

            // Materialized once so the setup pass and the LoggedData pass walk the same
            // documentation objects.
            var documentations = objectModel.Documentation.ToList();
            PopulateSetupDataOnCatalog(documentations, catalog, documents, objectModel.SetupModel);

            // SelectMany is deferred, so LoggedData objects are built, and the catalog and
            // documents are further changed, only when the caller enumerates the result.
            return documentations.SelectMany(x => Map(x, catalog, documents, objectModel.SetupModel));
        }

        private void PopulateSetupDataOnCatalog(IEnumerable<IDocumentation> documentations, Catalog catalog, Documents documents, ISetupModel setupModel)
        {
            foreach (var documentation in documentations)
            {
                // Every session is registered before any LoggedData is built, which lets the later
                // load lookup find loads from any session.
                foreach (var sessionContext in documentation.GetSessions())
                {
                    PopulateSetupDataForSession(catalog, sessionContext, setupModel);
                    PopulateLoadDate(documents, sessionContext);
                }
            }
        }

        /// <summary>
        /// Adds the session's load to the documents only when the load mapper returns one, keyed by
        /// the session id, so Map can find it later.
        /// </summary>
        private void PopulateLoadDate(Documents documents, SessionContext sessionContext)
        {
            AgGateway.ADAPT.ApplicationDataModel.LoggedData.Load load = _loadMapper.Map(sessionContext.Load, sessionContext.Id);
            if (load != null)
            {
                documents.AddToCollection(load);
            }
        }

        private void PopulateSetupDataForSession(Catalog catalog, SessionContext sessionContext, ISetupModel setupModel)
        {
            GetFarmId(sessionContext.Farm, catalog);
            GetFieldId(sessionContext.Field, catalog, setupModel);
            GetGrowerId(sessionContext, catalog);
            GetNotes(sessionContext, catalog);
            GetPersonRoleIds(sessionContext, catalog);
            // Machine and implement mapping return nothing here, because their effect is whatever
            // they record in the catalog.
            _machineMapper.Map(sessionContext.Machine, catalog, Context.Documentation);
            _implementMapper.Map(sessionContext.Implements, catalog, Context.Documentation);
            _operationDataMapper.MapSetupDataToCatalog(catalog, sessionContext);
        }

        /// <summary>
        /// Yields one LoggedData per session, and each object is built only as the caller reaches
        /// it.
        /// </summary>
        private IEnumerable<AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData> Map(IDocumentation documentation, Catalog catalog, Documents documents, ISetupModel setupModel)
        {
            var sessions = documentation.GetSessions().ToList();
            // One counter is shared by all sessions of this documentation. For example, with 3
            // sessions it starts at 3, and the documentation is disposed only after the third
            // LoggedData releases its spatial data.
            var documentationReferences = new Refs { refs = sessions.Count };

            foreach (var session in sessions)
            {
                var loggedData = new DisposableLoggedData
                {
                    Documentation = documentation,
                    Description = session.Name,
                    EquipmentConfigurationGroup = MapEquipmentConfigurationGroup(catalog, session),
                    FarmId = GetFarmId(session.Farm, catalog),
                    FieldId = GetFieldId(session.Field, catalog, setupModel),
                    GrowerId = GetGrowerId(session, catalog),
                    Notes = GetNotes(session, catalog),
                    PersonRoleIds = GetPersonRoleIds(session, catalog),
                    TimeScopes = MapTimeScopes(session, catalog),
                    Refs = documentationReferences
                };

                // Must run after Refs is assigned, since the release callback reads
                // loggedData.Refs when it is invoked.
                SetReleaseSpatialValue(loggedData);

                // Matches a load by comparing its id with the session id as a string. The result
                // is null when no load was stored for this session.
                var loadId = documents.Loads.FirstOrDefault(l => l.Id.IsMatchingId(session.Id.ToString()))?.Id.ReferenceId;
                // Passes the new LoggedData's reference id and the session start time, so the
                // operation data can point back to this record.
                loggedData.OperationData = FindAndMapOperationData(catalog, documents, session, loggedData.Id.ReferenceId, session.StartTime, loadId);
                // Work items come from the documentation's task, not the session, so every session
                // of one documentation maps the same task again.
                loggedData.WorkItemIds = GetWorkItems(documentation, catalog, documents);

                // The session's Guid becomes a unique id on the LoggedData after the object is
                // built.
                loggedData.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(session.Id));
                yield return loggedData;
            }
        }

        private List<int> GetWorkItems(IDocumentation documentation, Catalog catalog, Documents documents)
        {
            // Without a task there is no work order or work item, so the result is an empty list
            // rather than null.
            if (documentation.Task == null)
            {
                return new List<int>();
            }
            var workOrder = _workOrderMapper.Map(documentation.Task, catalog, documents, Context.Documentation);
            var workItem = _workItemMapper.Map(documentation.Task, workOrder, catalog, documents, Context.Documentation);
            // An empty list is also returned when the task yields no work item, even if a work
            // order was mapped.
            if (workItem == null)
            {
                return new List<int>();
            }
            return new List<int> { workItem.Id.ReferenceId };
        }

        private static void SetReleaseSpatialValue(DisposableLoggedData loggedData)
        {
            // The closure captures this LoggedData and decrements the shared counter on each call.
            // If no LoggedData of the documentation ever invokes it, the documentation is not
            // disposed here.
            loggedData.ReleaseSpatialData = () =>
            {
                loggedData.Refs.refs--;
                // Only dispose if we are not using it anymore...
                if (loggedData.Refs.refs < 1)
                {
                    loggedData.Documentation?.Dispose();
                }
            };
        }

        private EquipmentConfigurationGroup MapEquipmentConfigurationGroup(Catalog catalog, SessionContext sessionContext)
        {
            // A missing equipment model or frame list leaves the LoggedData without an equipment
            // configuration group (null).
            if (sessionContext.EquipmentModel?.Frames == null)
            {
                return null;
            }
            return _equipmentConfigurationGroupMapper.Map(sessionContext.EquipmentModel.Frames.ToList(), sessionContext.Id, catalog);
        }

        /// <summary>
        /// Returns the catalog reference id of the mapped farm, or null when the farm mapper
        /// returns nothing.
        /// </summary>
        private int? GetFarmId(Farm farm, Catalog catalog)
        {
            AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm adaptFarm = _farmMapper.Map(farm, catalog, Context.Documentation);
            return adaptFarm?.Id.ReferenceId;
        }

        /// <summary>
        /// Same pattern as GetFarmId, but the field mapper also receives the setup model.
        /// </summary>
        private int? GetFieldId(Field cdfField, Catalog catalog, ISetupModel setupModel)
        {
            AgGateway.ADAPT.ApplicationDataModel.Logistics.Field adaptField = _fieldMapper.Map(cdfField, catalog, Context.Documentation, setupModel);
            return adaptField?.Id.ReferenceId;
        }

        /// <summary>
        /// The session's Client is mapped as the ADAPT grower, and its reference id becomes
        /// GrowerId.
        /// </summary>
        private int? GetGrowerId(SessionContext sessionContext, Catalog catalog)
        {
            var adaptGrower = _growerMapper.Map(sessionContext.Client, catalog, Context.Documentation);
            return adaptGrower?.Id.ReferenceId;
        }

        /// <summary>
        /// Job instructions are mapped with the catalog, while the comment is mapped without it.
        /// When both are null, the list is empty.
        /// </summary>
        private List<Note> GetNotes(SessionContext sessionContext, Catalog catalog)
        {
            var notes = new List<Note>();

            if (sessionContext.Job != null)
            {
                notes.AddRange(_noteMapper.Map(sessionContext.Job.Instructions, catalog));
            }
            if (sessionContext.Comment != null)
            {
                notes.AddRange(_noteMapper.Map(sessionContext.Comment));
            }

            return notes;
        }

        private List<int> GetPersonRoleIds(SessionContext sessionContext, Catalog catalog)
        {
            var equipmentOperator = _personRoleMapper.Map(sessionContext.EquipmentOperator, catalog);
            if(equipmentOperator == null)
            {
                return new List<int>();
            }
            // Looks up the catalog's PersonRoles whose reference id equals the mapped operator's,
            // and returns those ids as a list.
            return 
                catalog
                    .FindBy<PersonRole>(roles => roles.Where(r => r.Id.ReferenceId == equipmentOperator.Id.ReferenceId))
                    .Select(x => x.Id.ReferenceId).ToList();
        }

        private List<TimeScope> MapTimeScopes(SessionContext sessionContext, Catalog catalog)
        {
            // A crop year of 0 is replaced with DateTime.MinValue.Year (1), so the Jan 1 date
            // below can always be constructed. For example, 2021 gives Jan 1 2021 as the crop
            // inclusion date.
            int cropYear = (int)sessionContext.CropYear;
            if(cropYear == 0)
            {
                cropYear = DateTime.MinValue.Year;
            }
            DateTime jan1 = new DateTime(cropYear, 1, 1);
            var cropYearScope = _timeScopeMapper.Map(jan1, catalog, DateContextEnum.LoggedDataCropInclusion);
            var startTimeScope = _timeScopeMapper.Map(sessionContext.StartTime, catalog, DateContextEnum.LoggedDataStart);
            // EndTimeDelta is milliseconds after the start. For example, 08:00:00 plus 5,400,000
            // ms gives 09:30:00.
            var endDate = sessionContext.StartTime.AddMilliseconds(sessionContext.EndTimeDelta);
            var endTimeScope = _timeScopeMapper.Map(endDate, catalog, DateContextEnum.LoggedDataCompletion);
            // Crop year, start and completion scopes are always present, and a last-change scope
            // is appended only when LastModified has a value.
            if (!sessionContext.LastModified.HasValue)
            {
                return new List<TimeScope>{cropYearScope, startTimeScope, endTimeScope};
            }
            var lastModifiedScope = _timeScopeMapper.Map(sessionContext.LastModified.GetValueOrDefault(), catalog, DateContextEnum.LoggedDataLastChange);
            return new List<TimeScope>{ cropYearScope, startTimeScope, endTimeScope, lastModifiedScope };
        }

        private IEnumerable<OperationData> FindAndMapOperationData(Catalog catalog, Documents documents, SessionContext sessionContext,
            int loggedDataReferenceId, DateTime startTime, int? loadId)
        {
            // Returns null rather than an empty sequence when there is no session or operations
            // context, so OperationData can end up null.
            if (sessionContext == null || sessionContext.OperationsContext == null)
            {
                return null;
            }
            return _operationDataMapper.Map(catalog, documents, sessionContext, loggedDataReferenceId, startTime, loadId);
        }
    }
}
