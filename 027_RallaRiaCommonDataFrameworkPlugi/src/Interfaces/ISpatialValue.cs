/*
 * Declares typed spatial values, each able to report validity through IsValid and clear it through
 * SetInvalid. Simple kinds wrap a bool, byte, byte array, int or double Value. ISpatialValueType
 * adds an object ValueType, and the richer kinds build on it with units of measure,
 * representations and VariableNumber, BaseNumber or DefinedTypeValue values.
 */
using System;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public interface ISpatialValue
	{
		bool IsValid();
		void SetInvalid();
	}


	public interface ISpatialValueBool: ISpatialValue
	{
		bool Value { get; set; }
	}
	public interface ISpatialValueByte : ISpatialValue
	{
		byte Value { get; set; }
	}
	public interface ISpatialValueByteArray : ISpatialValue
	{
		byte[] Value { get; set; }
	}
	public interface ISpatialValueInt32 : ISpatialValue
	{
		int Value { get; set; }
	}
	public interface ISpatialValueInt64 : ISpatialValue
	{
		int Value { get; set; }
	}
	public interface ISpatialValueDouble : ISpatialValue
	{
		double Value { get; set; }
	}
	public interface ISpatialValueType: ISpatialValue
	{
		object ValueType { get; set; }
	}
	/// <summary>
	/// Joins the representation and value-type contracts around a DefinedTypeValue;
	/// DefinedRepresentation is read-only here.
	/// </summary>
	public interface ISpatialValueDefinedType: ISpatialValueRepresentation, ISpatialValueType
	{
		DefinedTypeValue Value { get; set; }
		DefinedRepresentation DefinedRepresentation { get; }
	}
	public interface ISpatialValueUomNumber: ISpatialValueType
	{
		UnitOfMeasure SourceUnitOfMeasure { get; set; }
		UnitOfMeasure TargetUnitOfMeasure { get; set; }
		INumber Number { get; set; }
	}
	public interface ISpatialValueNumber: ISpatialValueUomNumber
	{
		BaseNumber Value { get; set; }
	}
	public interface ISpatialValueRepresentation: ISpatialValueType
	{
		global::RallaRia.Representation.RepresentationSystem.Representation Representation { get; }
	}
	/// <summary>
	/// Inherits both the representation and unit-of-measure contracts, so it has source and target
	/// units, an INumber and a VariableNumber Value.
	/// </summary>
	public interface ISpatialValueRepresentationNumber : ISpatialValueRepresentation, ISpatialValueUomNumber
	{
		VariableRepresentation VariableRepresentation { get; set; }
		VariableNumber Value { get; set; }
	}
}
