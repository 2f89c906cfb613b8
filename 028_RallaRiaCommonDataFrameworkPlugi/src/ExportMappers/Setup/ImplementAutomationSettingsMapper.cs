/*
 * Converts object-model implement automation settings into an RCD settings entity. Boundary
 * sequences go through a separate mapper that is given the setup. The factory then builds the
 * result from the headland and passible coverage settings, the turn radius and those sequences.
 * End turn offset, skip pattern and skipped track count are set afterwards as properties.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ImplementAutomationSettingsMapper : IImplementAutomationSettingsMapper
    {
        private readonly IAutomationSettingsBoundarySequenceMapper _automationSettingsBoundarySequenceMapper;
        private readonly IRcdModelFactory _factory;

        public ImplementAutomationSettingsMapper(IRcdModelFactory factory) : this(factory, new AutomationSettingsBoundarySequenceMapper(factory))
        {
        }

        public ImplementAutomationSettingsMapper(IRcdModelFactory factory, IAutomationSettingsBoundarySequenceMapper automationSettingsBoundarySequenceMapper)
        {
            _automationSettingsBoundarySequenceMapper = automationSettingsBoundarySequenceMapper;
            _factory = factory;
        }

        public IImplementAutomationSettings Map(ImplementAutomationSettings implementAutomationSettings, ISetup setup)
        {
            // A null input returns null, not an empty settings object.
            if (implementAutomationSettings == null)
            {
                return null;
            }

            var headLandCoverageSetting = implementAutomationSettings.HeadLandCoverageSetting;
            var passibleCoverageSetting = implementAutomationSettings.PassibleCoverageSetting;
            var turnRadius = implementAutomationSettings.TurnRadius;
            // The setup is handed unchanged to the boundary sequence mapper.
            var boundarySequences = _automationSettingsBoundarySequenceMapper.Map(implementAutomationSettings.BoundarySequence, setup);
            var automationSettings = _factory.CreateImplementAutomationSettings(headLandCoverageSetting, passibleCoverageSetting, turnRadius, boundarySequences);
            automationSettings.EndTurnOffset = implementAutomationSettings.EndTurnOffset;
            automationSettings.SkipPattern = implementAutomationSettings.SkipPattern;
            // A missing skipped-track count becomes its type's default, which is 0 for a numeric
            // type.
            automationSettings.NumberOfSkippedTracks = implementAutomationSettings.NumberOfSkippedTracks.GetValueOrDefault();

            return automationSettings;
        }
    }
}
