using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A class of machinery.
	/// </summary>
	public interface IMachineType
		: INamedStateEntity<Guid>
		, IReferenceID
	{
		/// <summary>
		/// A list of the ImplementTypes that can be added to this MachineType.
		/// </summary>
		IList<IImplementType> CompatibleImplementTypes { get; set; }
	}
}
