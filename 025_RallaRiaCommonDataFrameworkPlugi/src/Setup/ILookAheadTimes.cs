using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Specifies how many seconds Machine On/Off switching should occur before reaching a Section's
	/// boundary.
	/// </summary>
	public interface ILookAheadTimes
    {
		/// <summary>
		/// On and off lead times are kept separately, so switching on and switching off can be
		/// anticipated by different amounts.
		/// </summary>
		VariableNumber OnTime { get; set; }
		VariableNumber OffTime { get; set; }
		OperationType OperationType { get; set; }
		/// <summary>
		/// These names identify which machine, tank and configuration the look-ahead times apply
		/// to.
		/// </summary>
		string ISOName { get; set; }
		string TankName { get; set; }
		string ConfigName { get; set; }
    }
}
