using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A type defined by a third party.
	/// </summary>
	public interface IUserDefinedType
        : INamedStateEntity<Guid>
		, IReferenceID
    {
		/// <summary>
		/// Instances of this type.
		/// </summary>
		IList<IUserDefinedTypeInstance> Instances { get; set; }
		/// <summary>
		/// Adds instance to this type's instances.
		/// </summary>
		void AddInstance(IUserDefinedTypeInstance instance);
		/// <summary>
		/// Removes instance from this type's instances.
		/// </summary>
		void RemoveInstance(IUserDefinedTypeInstance instance);
		/// <summary>
		/// Returns True, if instance is owned by this type; otherwise, False.
		/// </summary>
		bool ContainsInstance(IUserDefinedTypeInstance instance);

	    /// <summary>
	    /// Parent type, allowing user defined types to nest; keep the chain free of cycles so
	    /// parent walks end.
	    /// </summary>
	    IUserDefinedType Parent { get; set; }
    }
}
