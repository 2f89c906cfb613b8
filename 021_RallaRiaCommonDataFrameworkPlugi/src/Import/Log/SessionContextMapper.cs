/*
 * Builds the object-model SessionContext from a protobuf session context by handing each section
 * to its own injected mapper and filling the remaining fields through direct conversions. Ids
 * stored as strings are parsed to Guids, with Guid.Empty or null used when the string is absent.
 * The job and task are looked up in the setup model by id; when not found, a bare object carrying
 * only the id string is used. The operations context is mapped last because it needs the working
 * functions from the equipment model built first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProductAllocation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Apart from its eleven mappers this class holds no state between calls.
    /// </summary>
    public class SessionContextMapper : ISessionContextMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IEquipmentModelMapper _equipmentModelMapper;
        private readonly IOperationsContextMapper _operationsContextMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IGinMapper _ginMapper;
        private readonly IProducerMapper _producerMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IFileFixerDetailsMapper _fileFixerDetailsMapper;

        /// <summary>
        /// The default constructor creates a concrete instance of each mapper; the other
        /// constructor accepts substitutes.
        /// </summary>
        public SessionContextMapper() : this(new ClientMapper(), new FarmMapper(), new FieldMapper(), new EquipmentModelMapper(),
                                             new OperationsContextMapper(), new MachineMapper(), new OperatorMapper(), new GinMapper(),
                                             new ProducerMapper(), new ImplementMapper(), new FileFixerDetailsMapper())
        {
        }

        public SessionContextMapper(IClientMapper clientMapper, IFarmMapper farmMapper, IFieldMapper fieldMapper, IEquipmentModelMapper equipmentModelMapper,
                                    IOperationsContextMapper operationsContextMapper, IMachineMapper machineMapper, IOperatorMapper operatorMapper,
                                    IGinMapper ginMapper, IProducerMapper producerMapper, IImplementMapper implementMapper, IFileFixerDetailsMapper fileFixerDetailsMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _equipmentModelMapper = equipmentModelMapper;
            _operationsContextMapper = operationsContextMapper;
            _machineMapper = machineMapper;
            _operatorMapper = operatorMapper;
            _ginMapper = ginMapper;
            _producerMapper = producerMapper;
            _implementMapper = implementMapper;
            _fileFixerDetailsMapper = fileFixerDetailsMapper;
        }

        public SessionContext Map(ProtoSessionContext sessionContext, ISetupModel setupModel, IStreamFactory streamFactory, ImportSettings importSettings)
        {
            // A missing operations context gives an empty allocation list rather than null for the
            // equipment model mapper.
            var productAllocations = sessionContext.operations_context != null ? sessionContext.operations_context.prod_alloc : new List<ProductAllocation>();
            // A blank or whitespace session guid becomes Guid.Empty; a non-blank string that is
            // not a valid Guid makes Guid.Parse throw.
            var sessionGuid = !string.IsNullOrWhiteSpace(sessionContext.session_guid) ? Guid.Parse(sessionContext.session_guid) : Guid.Empty;
            // The lead frame id falls back to 0 when the equipment model or its lead_frame_id is
            // absent; it is used only for the event stream.
            var leadFrameId = sessionContext.equipment_model == null ? 0 : sessionContext.equipment_model.lead_frame_id ?? 0;

            // SourceNodeGuid is checked with IsNullOrEmpty, so a whitespace-only value still
            // reaches Guid.Parse and throws. The team work, work contribution and planned work
            // definition guids are checked only for null, so an empty string in any of them throws
            // too. Machine and Implements stay null without an equipment model, and Properties
            // stays null without a documentation mode.
            var cdfSessionContext = new SessionContext
            {
                Client = _clientMapper.Map(sessionContext.client),
                Id = sessionGuid,
                SourceMajorVersion = sessionContext.proto_major_version,
                SourceMinorVersion = sessionContext.proto_minor_version,
                SourceNodeGuid = string.IsNullOrEmpty(sessionContext.source_node_guid) ? (Guid?) null : Guid.Parse(sessionContext.source_node_guid),
                StartTime = UnixTimeConverter.Convert(sessionContext.start_time),
                SourceType = sessionContext.source_type.ToCdf(),
                SourceSoftwareMajorVersion = sessionContext.source_software_major_version,
                Job = FindJob(sessionContext, setupModel),
                Task = FindTask(sessionContext, setupModel),
                SourceSerialNumber = sessionContext.source_serial_number,
                EndTimeDelta = sessionContext.end_time_delta ?? 0,
                Farm = _farmMapper.Map(sessionContext.farm, sessionContext.client),
                Field = _fieldMapper.Map(sessionContext.field, sessionContext.farm, sessionContext.client),
                EquipmentOperator = _operatorMapper.Map(sessionContext.@operator),
                CropYear = GetCropYear(sessionContext),
                EquipmentModel = _equipmentModelMapper.Map(sessionContext, streamFactory, productAllocations, sessionGuid),
                Machine = sessionContext.equipment_model != null ? _machineMapper.Map(sessionContext, sessionGuid) : null,
                Implements = sessionContext.equipment_model != null ? _implementMapper.Map(sessionContext, sessionGuid) : null,
                EventStream = streamFactory.CreateEventStream(leadFrameId, sessionContext),
                Gin = _ginMapper.Map(sessionContext.gin),
                Producer = _producerMapper.Map(sessionContext.producer),
                Properties = sessionContext.documentation_mode.HasValue ? MapProperties(sessionContext) : null,
                TeamWorkDefinitionGuid = sessionContext.operations_context?.team_work_definition_guid != null
                    ? Guid.Parse(sessionContext.operations_context?.team_work_definition_guid)
                    : Guid.Empty,
                WorkContributionId = sessionContext.operations_context?.work_contribution?.entity?.erid != null
                    ? Guid.Parse(sessionContext.operations_context?.work_contribution?.entity?.erid)
                    : Guid.Empty,
                PlannedWorkDefinitionGuid = sessionContext.my_jd_context?.planned_workdefinition_guid != null
                    ? Guid.Parse(sessionContext.my_jd_context?.planned_workdefinition_guid)
                    : Guid.Empty,
                ExternalWorkReferenceId = sessionContext.my_jd_context?.external_work_reference_id,
                FileFixerDetails = _fileFixerDetailsMapper.Map(sessionContext.file_fix_details),
            };

            // The working functions are read from the EquipmentModel mapped in the initializer, so
            // this step must come after it.
            var workingFunctions = GetWorkingFunctions(cdfSessionContext);
            // The operations context is assigned only here, after the working functions exist, and
            // not in the initializer.
            cdfSessionContext.OperationsContext = _operationsContextMapper.Map(sessionContext.operations_context, sessionContext.reference_data_context, workingFunctions, importSettings);
            return cdfSessionContext;
        }

        /// <summary>
        /// Produces a one-entry list keyed "DocumentationMode". It is called only when
        /// documentation_mode has a value, which keeps .Value from throwing.
        /// </summary>
        private static List<Property> MapProperties(ProtoSessionContext sessionContext)
        {
            return new List<Property>
            {
                new Property
                {
                    Key = "DocumentationMode",
                    Value = sessionContext.documentation_mode.Value
                }
            };
        }

        /// <summary>
        /// With no task erid the result is null. If the setup model is null or does not know the
        /// id, a Task carrying only StringGuid is returned. An erid that is not a valid Guid
        /// throws.
        /// </summary>
        private static Task FindTask(ProtoSessionContext sessionContext, ISetupModel setupModel)
        {
            var erid = sessionContext?.task_legacy?.entity?.erid;
            if (erid == null)
            {
                return null;
            }
            return setupModel?.FindTask(Guid.Parse(erid)) ?? new Task { StringGuid = erid };
        }

        /// <summary>
        /// Uses the same planned work definition guid as PlannedWorkDefinitionGuid, with the same
        /// fallback: null when absent, and a bare Job when the setup model is null or lacks it.
        /// </summary>
        private static Job FindJob(ProtoSessionContext sessionContext, ISetupModel setupModel)
        {
            var erid = sessionContext.my_jd_context?.planned_workdefinition_guid;
            if (erid == null)
                return null;
            return setupModel?.FindJob(Guid.Parse(erid)) ?? new Job { StringGuid = erid };
        }

        /// <summary>
        /// A null equipment model or frame list gives an empty list, so the operations context
        /// mapper always receives a list.
        /// </summary>
        private List<WorkingFunction> GetWorkingFunctions(SessionContext sessionContext)
        {
            return sessionContext?.EquipmentModel?.Frames?.SelectMany(x => x.WorkingFunctions)?.ToList() ?? new List<WorkingFunction>();
        }

        /// <summary>
        /// A missing crop season name falls back to the calendar year of the session start time.
        /// </summary>
        private long GetCropYear(ProtoSessionContext sessionContext)
        {
            if (sessionContext.operations_context?.crop_season?.crop_season_name == null)
            {
                return UnixTimeConverter.Convert(sessionContext.start_time).Year;
            }

            long result;
            // The TryParse result is not checked; a failed parse leaves result at 0, which the
            // next check handles.
            long.TryParse(sessionContext.operations_context?.crop_season?.crop_season_name, out result); 

            // "2021" gives 2021, while a name such as "2020/21" fails to parse and "0" parses to
            // 0; both of those fall back to the start time's year.
            if (result == 0)
            {
                return UnixTimeConverter.Convert(sessionContext.start_time).Year;
            }
            return result;
        }
    }
}
