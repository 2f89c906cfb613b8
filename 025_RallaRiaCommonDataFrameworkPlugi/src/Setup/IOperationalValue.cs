using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Represents a MachineOptionalValue for a specific functional group.
	/// </summary>
	public interface IOperationalValue
	{
		/// <summary>
		/// True, if this value is for a variable.
		/// </summary>
		bool IsVariable { get; }
		/// <summary>
		/// True, if this value is a DefinedType.
		/// </summary>
		bool IsDefinedType { get; }
		/// <summary>
		/// True, if this value is for a UserDefinedTypeInstance.
		/// </summary>
		bool IsUserDefinedTypeInstance { get; }
		/// <summary>
		/// This OperationValue's value.  Cannot be null if IsVariable is True.
		/// </summary>
		VariableNumber VariableValue { get; set; }
		/// <summary>
		/// The OperationalValue's value.  Cannot be null if IsDefinedType is True.
		/// </summary>
		DefinedTypeValue DefinedTypeValue { get; set; }
		/// <summary>
		/// This OperationValue's value.  Cannot be null if IsUserDefinedTypeInstance is True.
		/// </summary>
		IUserDefinedTypeInstance UserDefinedTypeInstance { get; set; }
	}
}
