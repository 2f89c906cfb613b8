using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
	/// <summary>
	/// Represents a Chemical, ProductMix, or Fertilizer.
	/// </summary>
	public interface IProduct
		: IBrandedEntity
		, IReferenceID
	{
		/// <summary>
		/// What type of material this is.  If MaterialClassification is Fertilizer or Chemical, then Type should not be ProductType or ProductMix.
		/// If MaterialClassification is Seed, then Type can only be Seed.
		/// </summary>
		MaterialClassification MaterialClassification { get; set; }
		/// <summary>
		/// The product's Environmental Protection Agency number.
		/// </summary>
		string EPARegistrationNumber { get; set; }
		/// <summary>
		/// The details of this Product.
		/// </summary>
		IList<IProductDetail> ProductDetails { get; set; }
		/// <summary>
		/// This Product's ProductType, if there is one; otherwise, null.
		/// </summary>
		IProductType ProdType { get; }
	}
}
