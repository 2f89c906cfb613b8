using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
	/// <summary>
	/// The short underlying type keeps each value to 2 bytes when it is cast from a 16-bit field.
	/// </summary>
	public enum LogBlockColType : short
	{
		Undefined = 0,
		Choice = 1,
		Delta8 = 2,
		Delta16 = 3,
		Delta32 = 4,
		Double = 5
	}
	public enum LogBlockRedefType : short
	{
		Undefined = 0,
		Choice = 1,
		Base = 2,
		Double = 3,
		// The two redefinitions of a delta column, by the names the data row iterator uses.
		Delta = Base,
		DeltaAndChoice = Double
	}
	/// <summary>
	/// The row type decides how the following bytes are read: definition, data, redefinition, or
	/// the final row.
	/// </summary>
	public enum LogBlockRowType : short
	{
		Undefined = 0,
		Definition = 1,
		Data = 2,
		Redefinition = 3,
		Final = 4
	}
}
