/*
 * A rectangular extent with north, south, east and west bounds as VariableNumber, two corner
 * points, width, height, a null state, and a Set call that takes all four bounds.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public interface ISpatialExtent
	{
		VariableNumber North { get; }
		VariableNumber South { get; }

		VariableNumber East { get; }
		VariableNumber West { get; }

		IPoint SouthWest { get; }
		IPoint NorthEast { get; }

		bool IsNull();
		void SetNull();

		VariableNumber Width { get; }

		VariableNumber Height { get; }

		void Set(VariableNumber north, VariableNumber south, VariableNumber east, VariableNumber west);
	}
}
