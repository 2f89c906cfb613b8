/*
 * Builds a MachineDefinition from an imported one by mapping its automation settings and its
 * machine settings separately. Either part can come out null on its own. Offset mapping goes to an
 * IMachineOffsetsMapper, which is a MachineOffsetsMapper unless another is injected. Distances are
 * converted with NumberConverter in the setup model's unit system.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class MachineDefinitionMapper : IMachineDefinitionMapper
    {
        private readonly IMachineOffsetsMapper _machineOffsetsMapper;

        public MachineDefinitionMapper()
            : this(new MachineOffsetsMapper())
        {
        }

        public MachineDefinitionMapper(IMachineOffsetsMapper machineOffsetsMapper)
        {
            _machineOffsetsMapper = machineOffsetsMapper;
        }


        public MachineDefinition Map(IMachineDefinition machineDefinition, ISetupModel setupModel)
        {
            // A null definition yields null. A non-null definition always yields an object, even
            // when both parts map to null.
            if (machineDefinition == null)
            {
                return null;
            }
            return new MachineDefinition
            {
                MachineAutomationSettings = MapAutomationSettings(machineDefinition.AutomationSettings, setupModel),
                MachineSettings = MapMachineSettings(machineDefinition.MachineSettings, setupModel),
            };
        }

        private MachineSettings MapMachineSettings(IMachineSettings machineSettings, ISetupModel setupModel)
        {
            // The hitch type is copied as-is; only the offsets need the setup model.
            if (machineSettings == null)
            {
                return null;
            }
            return new MachineSettings
            {
                HitchType = machineSettings.HitchType,
                Offsets = _machineOffsetsMapper.Map(machineSettings.Offsets, setupModel),
            };
        }

        private MachineAutomationSettings MapAutomationSettings(IMachineAutomationSettings automationSettings,
            ISetupModel setupModel)
        {
            // A missing turn radius drops the whole automation settings, including any turn
            // sensitivity. So a definition with a sensitivity but no radius ends up with null
            // MachineAutomationSettings.
            if (automationSettings == null || automationSettings.TurnRadius == null)
            {
                return null;
            }
            return new MachineAutomationSettings
            {
                TurnSensitivity = automationSettings.TurnSensitivity,
                TurnRadius = NumberConverter.Convert(automationSettings.TurnRadius, setupModel.UnitOfMeasureSystem),
            };
        }
    }
}
