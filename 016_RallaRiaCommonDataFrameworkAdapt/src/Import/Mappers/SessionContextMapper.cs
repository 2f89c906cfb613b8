/*
 * Builds a framework SessionContext from one ADAPT LoggedData record by finding its client, farm,
 * field, operator, machine and implements in the Catalog and passing each to its own injected
 * mapper. Map fills most properties in an object initializer. It then sets the task, computes the
 * start time and end-time delta, and derives the Id. Next it attaches a Load from Documents whose
 * Id matches, and finally copies the implement types onto the machine type. The order matters: the
 * Id uses the field, crop year, product allocations and StartTime, and the load lookup needs that
 * Id. Apart from the readonly sub-mappers, the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class SessionContextMapper : ISessionContextMapper
    {
        private readonly IMachineMapper _machineMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IEquipmentModelMapper _equipmentModelMapper;
        private readonly IOperationContextMapper _operationContextMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly ILoadMapper _loadMapper;

        /// <summary>
        /// Creates the default concrete mappers and passes them to the injecting constructor in its
        /// parameter order.
        /// </summary>
        public SessionContextMapper()
            : this(new ClientMapper(), new FarmMapper(), new FieldMapper(), new MachineMapper(), new ImplementMapper(), new EquipmentModelMapper(), 
            new OperationContextMapper(), new OperatorMapper(), new LoadMapper())
        {
        }

        /// <summary>
        /// Stores the mappers as given, with no null checks, so a null mapper only fails once Map
        /// reaches the step that uses it.
        /// </summary>
        public SessionContextMapper(IClientMapper clientMapper, IFarmMapper farmMapper, IFieldMapper fieldMapper, IMachineMapper machineMapper,
            IImplementMapper implementMapper, IEquipmentModelMapper equipmentModelMapper, IOperationContextMapper operationContextMapper,
            IOperatorMapper operatorMapper, ILoadMapper loadMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _machineMapper = machineMapper;
            _implementMapper = implementMapper;
            _equipmentModelMapper = equipmentModelMapper;
            _operationContextMapper = operationContextMapper;
            _operatorMapper = operatorMapper;
            _loadMapper = loadMapper;
        }

        public SessionContext Map(Catalog catalog, Documents documents, LoggedData loggedData, Task task)
        {
            // Catalog and loggedData are dereferenced here without null checks. Comment takes the
            // description of the first note whose description is non-empty, or null if there are
            // no notes.
            var cdfSessionContext = new SessionContext
            {
                Client = FindAndMapClient(catalog, loggedData),
                CropYear = GetCropYear(loggedData),
                Farm = FindAndMapFarm(catalog, loggedData.FarmId),
                Field = FindAndMapField(catalog, loggedData.FieldId),
                EquipmentModel = _equipmentModelMapper.Map(catalog, documents, loggedData.EquipmentConfigurationGroup),
                EquipmentOperator = FindAndMapEquipmentOperator(catalog, loggedData.PersonRoleIds),
                Implements = FindAndMapImplements(catalog, loggedData.EquipmentConfigurationGroup),
                LastModified = loggedData.TimeScopes.GetLastModified(),
                Machine = FindAndMapMachine(catalog, loggedData.EquipmentConfigurationGroup),
                Name = loggedData.Description,
                OperationsContext = _operationContextMapper.Map(catalog, documents, loggedData),
                Comment = loggedData.Notes?.FirstOrDefault(x => !string.IsNullOrEmpty(x.Description))?.Description
            };

            cdfSessionContext.Task = task;
            // The Id is made from StartTime among others, so the times are set first. The Id must
            // be assigned before SetLoad runs, because the load is looked up by matching this Id.
            SetStartAndEndTimes(loggedData, cdfSessionContext);
            // The working function types of each product allocation feed the Id; if there is no
            // operations context or no allocations, null is passed instead of a list.
            cdfSessionContext.Id = loggedData.Id.FindRallaRiaId(cdfSessionContext.Field,
                cdfSessionContext.CropYear, cdfSessionContext.OperationsContext?.ProductAllocations?.Select(pa => pa.WorkingFunction.WorkingFunctionType)?.ToList(),
                cdfSessionContext.StartTime);

            SetLoad(cdfSessionContext, documents);
            TieMachineTypeAndImplementTypes(cdfSessionContext);

            return cdfSessionContext;
        }

        private void SetLoad(SessionContext sessionContext, Documents documents)
        {
            // With no documents or no loads, Load is left as it was and no mapper call is made.
            if (documents?.Loads == null || !documents.Loads.Any())
            {
                return;
            }

            // If no load's Id matches the session Id text, FirstOrDefault yields null and that
            // null is handed to the load mapper.
            sessionContext.Load =
                _loadMapper.Map(
                    documents.Loads.FirstOrDefault(a => a?.Id != null && a.Id.IsMatchingId(sessionContext.Id.ToString())));
        }

        private static void TieMachineTypeAndImplementTypes(SessionContext cdfSessionContext)
        {
            // The machine type's ImplementTypes is replaced outright, and only when the machine,
            // its type and the implement list are all present.
            if (cdfSessionContext.Machine != null && cdfSessionContext.Machine.MachineType != null && cdfSessionContext.Implements != null)
            {
                cdfSessionContext.Machine.MachineType.ImplementTypes =
                    cdfSessionContext.Implements.Select(x => x.ImplementType).ToList();
            }
        }

        /// <summary>
        /// StartTime is the earliest TimeStamp1 among Actual scopes. EndTimeDelta is the
        /// milliseconds from that start to the latest TimeStamp1 among Effective scopes. For
        /// example, an Actual 08:00 and an Effective 10:30 give 9,000,000. When no usable Actual
        /// stamp exists, the start falls back to local midnight today converted to UTC.
        /// </summary>
        private void SetStartAndEndTimes(LoggedData loggedData, SessionContext cdfSessionContext)
        {
            var minStartTime = DateTime.Today.ToUniversalTime();
            long endTimeDelta = 0;
            if (loggedData.TimeScopes != null && loggedData.TimeScopes.Any())
            {
                var startTimes = loggedData.TimeScopes.Where(x => x.DateContext == DateContextEnum.Actual).Select(x => x.TimeStamp1).ToList();
                // LINQ Min over nullable DateTime skips nulls and returns null only when every
                // entry is null, which is why the result is checked before GetValueOrDefault.
                minStartTime = startTimes.Any() && startTimes.Min() != null ? startTimes.Min().GetValueOrDefault() : DateTime.Today.ToUniversalTime();

                var endTimes = loggedData.TimeScopes.Where(x => x.DateContext == DateContextEnum.Effective).Select(x => x.TimeStamp1).ToList();
                endTimeDelta = DoTimesExist(startTimes, endTimes) ? GetEndTimeDelta(startTimes.Min().GetValueOrDefault(), endTimes.Max().GetValueOrDefault()):0;
            }

            cdfSessionContext.StartTime = minStartTime;
            cdfSessionContext.EndTimeDelta = endTimeDelta;
        }

        /// <summary>
        /// Each list needs at least one non-null stamp, because Min and Max ignore nulls; otherwise
        /// the delta stays 0.
        /// </summary>
        private static bool DoTimesExist(List<DateTime?> startTimes, List<DateTime?> endTimes)
        {
            return (startTimes.Any() && endTimes.Any()) && (startTimes.Min() != null && endTimes.Max() != null);
        }

        /// <summary>
        /// Returns null when role, person or id lists are missing. Otherwise it picks the first
        /// catalog role whose reference id is listed and whose code is the operator code, then
        /// looks up the person by that role's PersonId.
        /// </summary>
        private Operator FindAndMapEquipmentOperator(Catalog catalog, List<int> personRoleIds)
        {
            if (catalog.PersonRoles == null || catalog.Persons == null || personRoleIds == null)
            {
                return null;
            }

            var personRole = catalog.PersonRoles.FirstOrDefault(x => personRoleIds.Contains(x.Id.ReferenceId) && 
                                                             x.Role?.Value?.Code == DefinedTypeEnumerationInstanceList.dtiPersonRoleOperator.ToModelEnumMember().Code);
            if (personRole == null)
            {
                return null;
            }

            // SingleOrDefault throws if two persons share the reference id; if none match, null
            // goes to the operator mapper.
            var person = catalog.Persons.SingleOrDefault(x => x.Id.ReferenceId == personRole.PersonId);
            return _operatorMapper.Map(person);
        }

        /// <summary>
        /// DateTime.MinValue stands for a missing stamp, since GetValueOrDefault turns null into
        /// it; the result is not clamped, so an end before the start gives a negative delta.
        /// </summary>
        private long GetEndTimeDelta(DateTime startDateTime, DateTime endDateTime)
        {
            if (startDateTime != DateTime.MinValue && endDateTime != DateTime.MinValue)
            {
                return (long)(endDateTime - startDateTime).TotalMilliseconds;
            }
            return 0;
        }

        private IEnumerable<Implement> FindAndMapImplements(Catalog catalog, EquipmentConfigurationGroup equipmentConfigurationGroup)
        {
            // With no equipment configuration group there are no implements to resolve, so
            // Implements becomes null and TieMachineTypeAndImplementTypes skips its work.
            if (equipmentConfigurationGroup == null)
            {
                return null;
            }

            var implements = equipmentConfigurationGroup.EquipmentConfigurations.GetImplements(catalog);
            return _implementMapper.Map(catalog, implements);
        }

        private Machine FindAndMapMachine(Catalog catalog, EquipmentConfigurationGroup equipmentConfigurationGroup)
        {
            if (equipmentConfigurationGroup == null)
            {
                return null;
            }

            // Only the first machine found in the configurations is mapped; any others are
            // ignored.
            var machine = equipmentConfigurationGroup.EquipmentConfigurations.GetMachines(catalog).FirstOrDefault();
            return _machineMapper.Map(catalog, machine);
        }

        /// <summary>
        /// A single Growing time scope decides the year directly. A second Growing scope makes
        /// SingleOrDefault throw. Otherwise the year comes from the latest date found in any
        /// scope's TimeStamp1 or TimeStamp2.
        /// </summary>
        private static long GetCropYear(LoggedData loggedData)
        {
            if (loggedData.TimeScopes == null)
            {
                return 1900;
            }

            var ts = loggedData.TimeScopes.SingleOrDefault(x => x.DateContext == DateContextEnum.Growing);
            if (ts != null)
            {
                return ts.TimeStamp1.GetValueOrDefault().Year;
            }

            // Only the date part is kept, so stamps on the same day collapse into one entry after
            // Distinct.
            var tsStart = loggedData.TimeScopes.Where(x => x.TimeStamp1.HasValue).Select(x => x.TimeStamp1.Value.Date);
            var tsEnd = loggedData.TimeScopes.Where(x => x.TimeStamp2.HasValue).Select(x => x.TimeStamp2.Value.Date);

            //  grab the most recent date out of either time range
            var mostRecentDate = tsStart.Union(tsEnd).Distinct().OrderByDescending(x => x).FirstOrDefault();
            int cropYear = mostRecentDate.Year;
            
            return cropYear == DateTime.MinValue.Year ? 1900 : cropYear;
        }

        private ObjectModel.Setup.Client FindAndMapClient(Catalog catalog, LoggedData loggedData)
        {
            if (catalog.Growers == null)
            {
                return null;
            }
            // Matches on GrowerId; no match passes null to the client mapper, and duplicate
            // reference ids make SingleOrDefault throw.
            var grower = catalog.Growers.SingleOrDefault(x => x.Id.ReferenceId == loggedData.GrowerId);
            return _clientMapper.Map(grower);
        }

        private ObjectModel.Setup.Farm FindAndMapFarm(Catalog catalog, int? farmId)
        {
            // A missing farm list or FarmId yields a null Farm without calling the farm mapper.
            if (catalog.Farms == null || !farmId.HasValue)
            {
                return null;
            }

            // No match passes null to the farm mapper; duplicate reference ids throw.
            var farm = catalog.Farms.SingleOrDefault(x => x.Id.ReferenceId == farmId);
            return _farmMapper.Map(catalog, farm);
        }

        private ObjectModel.Setup.Field FindAndMapField(Catalog catalog, int? fieldId)
        {
            // A missing field list or FieldId gives a null Field, and that null also goes into the
            // Id derivation in Map.
            if (catalog.Fields == null || !fieldId.HasValue)
            {
                return null;
            }

            // No match passes null to the field mapper; duplicate reference ids make
            // SingleOrDefault throw.
            var field = catalog.Fields.SingleOrDefault(x => x.Id.ReferenceId == fieldId);
            return _fieldMapper.Map(catalog, field);
        }
    }
}
