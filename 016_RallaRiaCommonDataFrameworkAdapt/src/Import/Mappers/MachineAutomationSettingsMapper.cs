/*
 * Takes the machine turn radius from an ADAPT machine configuration's offsets and wraps it in
 * automation settings. The result is null when the configuration, its offsets or the turn-radius
 * offset is missing.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class MachineAutomationSettingsMapper : IMachineAutomationSettingsMapper
	{
		private readonly IVariableNumberMapper _variableNumberMapper;

		public MachineAutomationSettingsMapper() : this(new VariableNumberMapper())
		{
		}

		public MachineAutomationSettingsMapper(IVariableNumberMapper variableNumberMapper)
		{
			_variableNumberMapper = variableNumberMapper;
		}

		public MachineAutomationSettings Map(MachineConfiguration machineConfiguration)
		{
			if (machineConfiguration == null || machineConfiguration.Offsets == null)
			{
				return null;
			}

			// The offset is matched by comparing its representation code with the turn-radius
			// domain id. SingleOrDefault gives null when nothing matches and throws when several
			// offsets match.
			var variableNumberRepresentation = machineConfiguration.Offsets.SingleOrDefault(
				a => a.Representation.Code == RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrMachineTurnRadius.DomainId);

			if (variableNumberRepresentation == null)
			{
				return null;
			}

			return new MachineAutomationSettings
			{
				TurnRadius = _variableNumberMapper.Map(variableNumberRepresentation)
			};
		}
	}
}
