/*
 * Converts an imported implement definition into the object-model ImplementDefinition, one nested
 * piece at a time. Map builds the result from three parts: implement settings, which go to the
 * injected settings mapper; automation settings, which go down through boundary sequences to the
 * injected sequence mapper; and swath look-ahead times. Every distance is passed through
 * NumberConverter with the setup model's UnitOfMeasureSystem. A null source at any level gives
 * null for that part rather than an empty object.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.Representation.RepresentationSystem;
using ImplementDefinition = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementDefinition;
using ImplementAutomationSettings = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementAutomationSettings;
using BoundarySequence = RallaRia.CommonDataFramework.ObjectModel.Setup.BoundarySequence;
using OperationTypeConverter = RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.OperationTypeConverter;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ImplementDefinitionMapper : IImplementDefinitionMapper
    {
        /// <summary>
        /// Used only by MapBoundarySequence, once for the enter sequence and once for the exit
        /// sequence.
        /// </summary>
        private readonly ISequenceDefinitionMapper _sequenceDefinitionMapper;
        private readonly IImplementSettingsMapper _implementSettingsMapper;

        /// <summary>
        /// Wires in the concrete sequence and settings mappers; the second constructor lets callers
        /// pass their own.
        /// </summary>
        public ImplementDefinitionMapper()
            : this(new SequenceDefinitionMapper(), new ImplementSettingsMapper())
        {
        }

        public ImplementDefinitionMapper(
            ISequenceDefinitionMapper sequenceDefinitionMapper,
            IImplementSettingsMapper implementSettingsMapper)
        {
            _sequenceDefinitionMapper = sequenceDefinitionMapper;
            _implementSettingsMapper = implementSettingsMapper;
        }

        /// <summary>
        /// Returns null for a null definition. Otherwise each of the three properties is mapped
        /// separately, so a missing source piece leaves only that property null.
        /// </summary>
        public ImplementDefinition Map(IImplementDefinition implementDefinition, ISetupModel setupModel)
        {
            if (implementDefinition == null)
            {
                return null;
            }

            return new ImplementDefinition
            {
                ImplementSettings = _implementSettingsMapper.Map(implementDefinition.ImplementSettings, setupModel),
                ImplementAutomationSettings = MapAutomationSettings(implementDefinition.AutomationSettings, setupModel),
                SwathSettings = MapSwathSettings(implementDefinition.SwathLookAheadTimes),
            };
        }

        /// <summary>
        /// A null input gives null rather than an empty list. Each element maps one-to-one, in the
        /// same order.
        /// </summary>
        private List<LookAheadTimes> MapSwathSettings(IEnumerable<ILookAheadTimes> swathLookAheadTimes)
        {
            if (swathLookAheadTimes == null)
            {
                return null;
            }

            return swathLookAheadTimes
                .Select(MapLookAheadTime)
                .ToList();
        }

        /// <summary>
        /// Reads the element's members directly, so the element must not be null. The operation
        /// type is turned into a name, and that name is paired with the operation-class domain id
        /// to form OperationClass. The other four fields are copied unchanged.
        /// </summary>
        private LookAheadTimes MapLookAheadTime(ILookAheadTimes lookAheadTimes)
        {
            var opTypeName = OperationTypeConverter.GetOpTypeName(lookAheadTimes.OperationType);

            var defType = new DefinedTypeValue(RepresentationInstanceList.dtOperationClass.DomainId, opTypeName);
            return new LookAheadTimes
            {
                ConfigName = lookAheadTimes.ConfigName,
                ISOName = lookAheadTimes.ISOName,
                OnTime = lookAheadTimes.OnTime,
                OffTime = lookAheadTimes.OffTime,
                OperationClass = defType,
                TankName = lookAheadTimes.TankName,
            };
        }

        /// <summary>
        /// EndTurnOffset and TurnRadius are converted with the setup model's unit system, and the
        /// coverage, skip-pattern and track-count values are copied as they are. The target
        /// properties are PassibleCoverageSetting and HeadLandCoverageSetting, named differently
        /// from their sources.
        /// </summary>
        private ImplementAutomationSettings MapAutomationSettings(IImplementAutomationSettings automationSettings, ISetupModel setupModel)
        {
            if (automationSettings == null)
            {
                return null;
            }

            return new ImplementAutomationSettings
            {
                EndTurnOffset = NumberConverter.Convert(automationSettings.EndTurnOffset, setupModel.UnitOfMeasureSystem),
                TurnRadius = NumberConverter.Convert(automationSettings.TurnRadius, setupModel.UnitOfMeasureSystem),
                PassibleCoverageSetting = automationSettings.PassableCoverageSetting,
                HeadLandCoverageSetting = automationSettings.HeadlandCoverageSetting,
                SkipPattern = automationSettings.SkipPattern,
                NumberOfSkippedTracks = automationSettings.NumberOfSkippedTracks,
                NumberOfSkippedTracksSpecified = true,
                BoundarySequence = MapBoundarySequences(automationSettings.BoundarySequences, setupModel),
            };
        }

        /// <summary>
        /// Maps the headland and passable sequences independently, so either can be null while the
        /// other is filled.
        /// </summary>
        private AutomationSettingsBoundarySequence MapBoundarySequences(IImplementBoundarySequences boundarySequences, ISetupModel setupModel)
        {
            if (boundarySequences == null)
            {
                return null;
            }

            return new AutomationSettingsBoundarySequence
            {
                Headland = MapBoundarySequence(boundarySequences.HeadlandSequence, setupModel),
                Passable = MapBoundarySequence(boundarySequences.PassableSequence, setupModel),
            };
        }

        /// <summary>
        /// Both offsets go through the unit conversion and both sequences go through the injected
        /// sequence mapper. All four calls receive the same setupModel.
        /// </summary>
        private BoundarySequence MapBoundarySequence(IBoundarySequence boundarySequence, ISetupModel setupModel)
        {
            if (boundarySequence == null)
            {
                return null;
            }

            return new BoundarySequence
            {
                EnterSequenceDistanceOffset = NumberConverter.Convert(boundarySequence.EnterSequenceOffset, setupModel.UnitOfMeasureSystem),
                EnterSequence = _sequenceDefinitionMapper.Map(boundarySequence.EnterSequence, setupModel),
                ExitSequenceDistanceOffset = NumberConverter.Convert(boundarySequence.ExitSequenceOffset, setupModel.UnitOfMeasureSystem),
                ExitSequence = _sequenceDefinitionMapper.Map(boundarySequence.ExitSequence, setupModel),
            };
        }
    }
}
