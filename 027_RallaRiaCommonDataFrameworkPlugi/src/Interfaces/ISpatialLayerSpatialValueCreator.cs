/*
 * Adds typed spatial values to a layer. Each Add method returns one kind: double, number,
 * representation number, defined type, Int32 or bool. Number kinds take source and target units of
 * measure, and defined types take a DefinedRepresentation.
 */
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public interface ISpatialLayerSpatialValueCreator
	{
		ISpatialValueDouble AddSpatialValueDouble();
		ISpatialValueNumber AddSpatialValue(UnitOfMeasure uomSource, UnitOfMeasure uomTarget);
		ISpatialValueRepresentationNumber AddSpatialValueRepresentationNumber(VariableRepresentation variableRepresentation, UnitOfMeasure uomSource, UnitOfMeasure uomTarget);
		ISpatialValueDefinedType AddSpatialICValueDefinedType(DefinedRepresentation representation);
		ISpatialValueInt32 AddSpatialValueInt32();
		ISpatialValueBool AddSpatialValueBool();
		ISpatialValueDefinedType AddSpatialValueDefinedType(DefinedRepresentation definedRepresentation);
	}
}
