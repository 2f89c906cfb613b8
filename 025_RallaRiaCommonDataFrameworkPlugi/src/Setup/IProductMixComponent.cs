using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A product that is part of a mix.
	/// </summary>
	public interface IProductMixComponent
	{
		/// <summary>
		/// Product included in the mix.
		/// </summary>
		IProduct Product { get; }
		/// <summary>
		/// The amount of product in the mix. Represented as a Variable.
		/// </summary>
		VariableNumber SolutionRate { get; }
	}
}
