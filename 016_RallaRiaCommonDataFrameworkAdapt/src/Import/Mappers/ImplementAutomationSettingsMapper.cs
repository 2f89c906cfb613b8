/*
 * Builds an ImplementAutomationSettings object from an ADAPT implement configuration's offset
 * list. Turn radius and sequence distance offsets are found by representation code among the
 * offsets and converted through the variable number mapper. Both coverage settings are set to
 * minimise overlap.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ImplementAutomationSettingsMapper : IImplementAutomationSettingsMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public ImplementAutomationSettingsMapper() : this(new VariableNumberMapper())
        {
        }

        public ImplementAutomationSettingsMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        /// <summary>
        /// implementConfiguration and its Offsets must be non-null, because each helper searches
        /// the list directly.
        /// </summary>
        public ImplementAutomationSettings Map(ImplementConfiguration implementConfiguration)
        {
            return new ImplementAutomationSettings
            {
                TurnRadius = MapTurnRadius(implementConfiguration.Offsets),
                BoundarySequence = MapBoundarySequence(implementConfiguration.Offsets),
                HeadLandCoverageSetting = MapHeadLandCoverageSetting(implementConfiguration.Offsets),
                PassibleCoverageSetting = MapPassibleCoverageSetting(implementConfiguration.Offsets)
            };
        }

        private VariableNumber MapTurnRadius(List<NumericRepresentationValue> offsets)
        {
            // SingleOrDefault returns null when no offset has the turn-radius code and throws
            // InvalidOperationException when more than one does, so duplicate codes stop the whole
            // mapping.
            var turnRadius = offsets.SingleOrDefault(a =>
                a.Representation.Code == RepresentationInstanceList.vrImplementTurnRadius.DomainId);
            if (turnRadius == null)
            {
                return null;
            }
            return _variableNumberMapper.Map(turnRadius);
    }

        private AutomationSettingsBoundarySequence MapBoundarySequence(List<NumericRepresentationValue> offsets)
        {
            var enterSequenceDistanceOffset =
                offsets.SingleOrDefault(a =>
                    a.Representation.Code ==
                    RepresentationInstanceList.vrSequenceOffsetDistance.DomainId);
            var exitSequenceDistanceOffset =
                offsets.SingleOrDefault(a =>
                    a.Representation.Code ==
                    RepresentationInstanceList.vrSequenceOffsetDistance.DomainId);

            // Headland and Passable receive the same enter and exit offsets, each converted by its
            // own mapper call, along with empty enter and exit sequence definitions.
            var boundarySequence = new AutomationSettingsBoundarySequence
            {
                Headland = new BoundarySequence
                {
                    EnterSequenceDistanceOffset = _variableNumberMapper.Map(enterSequenceDistanceOffset),
                    ExitSequenceDistanceOffset = _variableNumberMapper.Map(exitSequenceDistanceOffset),
                    EnterSequence = new SequenceDefinition(),
                    ExitSequence = new SequenceDefinition()
                },
                Passable = new BoundarySequence
                {
                    EnterSequenceDistanceOffset = _variableNumberMapper.Map(enterSequenceDistanceOffset),
                    ExitSequenceDistanceOffset = _variableNumberMapper.Map(exitSequenceDistanceOffset),
                    EnterSequence = new SequenceDefinition(),
                    ExitSequence = new SequenceDefinition()
                }
            };
            return boundarySequence;
        }

        private DefinedTypeValue MapHeadLandCoverageSetting(List<NumericRepresentationValue> offsets)
        {
            // The headland coverage setting is always the minimise-overlap value of the
            // coverage-setting type, whatever the offsets hold.
            return new DefinedTypeValue(RepresentationInstanceList.dtCoverageSetting, DefinedTypeEnumerationInstanceList.dtiCoverageMinimizeOverlap);
        }

        private DefinedTypeValue MapPassibleCoverageSetting(List<NumericRepresentationValue> offsets)
        {
            // The passable coverage setting uses the same fixed value as the headland one.
            return new DefinedTypeValue(RepresentationInstanceList.dtCoverageSetting,  DefinedTypeEnumerationInstanceList.dtiCoverageMinimizeOverlap); 
        }
    }
}
