using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// An instance of a sequence that the operator performed in the field
	/// </summary>
	public interface ISequence
		: INamedEntity<Guid>
	{
		/// <summary>
		/// A list of function definitions associated with this sequence
		/// </summary>
		IList<IFunctionDefinition> FunctionDefinitions { get; set; }
	}
}
