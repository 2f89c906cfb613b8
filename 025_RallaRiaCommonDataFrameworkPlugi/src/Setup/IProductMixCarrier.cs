using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A carrier in a product mix.
	/// </summary>
	public interface IProductMixCarrier
	{
		/// <summary>
		/// This type of product is always Chemical or Fertilizer
		/// </summary>
		IProduct Product { get; }
		/// <summary>
		/// The amount of product added to the mix. Represented as a Variable.
		/// </summary>
		VariableNumber SolutionRate { get; }
	}
}
