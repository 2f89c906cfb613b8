using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Supports converting between mass and seed counts.
	/// </summary>
	public interface ISeedWeight
	{
		/// <summary>
		/// The number of seeds per container.
		/// </summary>
		VariableNumber SeedsPerContainer { get; set; }
		/// <summary>
		/// When used to calculate SeedsPerContainer from WeightPerContainer using
		/// seeds per weight, corrects for non-seed mass.
		/// </summary>
		VariableNumber SeedsPerWeight { get; set; }
		/// <summary>
		/// An alternative to SeedsPerWeight for converting between mass and seed count; for
		/// example, 40 g per thousand seeds gives 25,000 seeds per kilogram.
		/// </summary>
		VariableNumber WeightPerThousandSeeds { get; set; }
		/// <summary>
		/// Combined with SeedsPerWeight this yields SeedsPerContainer; for example, 20 kg at 2,500
		/// seeds per kg gives 50,000 seeds.
		/// </summary>
		VariableNumber WeightPerContainer { get; set; }
	}
}
