namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Contains the definition of a machine.
	/// </summary>
	public interface IMachineDefinition
	{
		/// <summary>
		/// Settings used for this machine's automation system.
		/// </summary>
		IMachineAutomationSettings AutomationSettings { get; set; }
		/// <summary>
		/// Settings that don't pertain to machine automation.
		/// </summary>
		IMachineSettings MachineSettings { get; set; }
	}
}
