/*
 * A point whose X and Y are VariableNumber values, which SetXY sets together from two doubles.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public interface IPoint
	{
		VariableNumber X { get; set; }
		VariableNumber Y { get; set; }

		void SetXY(double X, double Y);
	}
}
