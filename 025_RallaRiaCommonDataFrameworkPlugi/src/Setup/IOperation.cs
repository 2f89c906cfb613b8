using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Describes how the outputs (tank mix) relates to the inputs (a flow measurement).
	/// </summary>
	public interface IOperation
		: ILocalEntity
	{
		/// <summary>
		/// The SessionID of a group of ApplicationOperationalValue instances containing Rate(s) for
		/// SetPoint(s) or actual Rate(s) and/or Product Identifier(s)
		/// </summary>
		int GroupID { get; set; }
		/// <summary>
		/// The Type of this Operation.  Immutable after construction.
		/// </summary>
		OperationType Type { get; }
		/// <summary>
		/// The DefinedTypeValue of the OperationClass of this RxCmdValue.
		/// </summary>
		DefinedTypeValue OperationClass { get; }
		/// <summary>
		/// A list of this Operation's OperationalValues.
		/// </summary>
		IList<IOperationalValue> OperationalValues { get; set; }
		/// <summary>
		/// The ID of the Product instance associated with this
		/// ApplicationOperationalValue.
		/// </summary>
		Guid ProductID { get; set; }
		/// <summary>
		/// If true, this Operation uses a non-empty ProductID.
		/// </summary>
		bool HasProductID { get; }
		/// <summary>
		/// If true, this Operation uses ProductInfo-
		/// </summary>
		bool HasProductInfo { get; }
		/// <summary>
		/// Holds additional Product information including the ProductID and one or more ApplicableRows (North American Operations)
		/// </summary>
		IProductInfo ProductInfo { get; set; }
	}
}
