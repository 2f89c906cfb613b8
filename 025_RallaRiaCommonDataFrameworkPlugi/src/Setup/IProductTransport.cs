using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// A product that was transferred to or from the machine.
	/// </summary>
	public interface IProductTransport
		: ITransport
	{
		/// <summary>
		/// The class of IUnitOfTransported that is being transported.
		/// </summary>
		TransportProductClass ProductClass { get; set; }
		/// <summary>
		/// True, if the transport is a product.
		/// </summary>
		bool IsProduct { get; }
		/// <summary>
		/// The product being transferred, if ProductClass is Product; otherwise, null.
		/// </summary>
		IBrandedEntity Product { get; set; }
		/// <summary>
		/// True, if the transport is a product mix.
		/// </summary>
		bool IsProductMix { get; }
		/// <summary>
		/// The product mix being transferred, if ProductClass is ProductMix and the machine did not mix product; otherwise, null.
		/// </summary>
		IProductMix ProductMix { get; set; }
	}
}
