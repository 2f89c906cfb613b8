/*
 * Converts imported chemicals into framework Chemical objects and registers new ones in the setup
 * model's product chemicals list. A chemical found by ID in the setup model is reused; otherwise
 * it is built from the entity mapper's copy plus fields set here. The brand, chemical type and
 * product details mappers are called with the same setup model, so they may add their own entries
 * to it first, and the chemical itself is appended only after all of those calls finish.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using IChemical = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IChemical;
using IProduct = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IProduct;
using IProductDetail = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IProductDetail;
using ProductType = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType;
using Chemical = RallaRia.CommonDataFramework.ObjectModel.Setup.Chemical;
using Products = RallaRia.CommonDataFramework.ObjectModel.Setup.Products;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
	public class ChemicalMapper : IChemicalMapper
	{
		private readonly IBrandMapper _brandMapper;
		private readonly IChemicalTypeMapper _chemicalTypeMapper;
		private readonly EntityMapper _entityMapper;
		private readonly IProductDetailsMapper _productDetailsMapper;

		/// <summary>
		/// The parameterless constructor wires in the concrete brand, chemical type and product
		/// details mappers; the other constructor accepts any implementations of those interfaces.
		/// </summary>
		public ChemicalMapper() : this(new BrandMapper(), new ChemicalTypeMapper(), 
			new ProductDetailsMapper())
		{	
		}

		public ChemicalMapper(IBrandMapper brandMapper, IChemicalTypeMapper chemicalTypeMapper, IProductDetailsMapper productDetailsMapper)
		{
			_brandMapper = brandMapper;
			_chemicalTypeMapper = chemicalTypeMapper;
			_productDetailsMapper = productDetailsMapper;
			_entityMapper = new EntityMapper();
		}

		public List<Chemical> Map(IList<IChemical> chemicals, ISetupModel setupModel)
		{
			// Unlike the single-item overload, a null list gives an empty list rather than null.
			if (chemicals == null) {
				return new List<Chemical>();
			}

			return chemicals.Select(c => Map(c, setupModel)).ToList();
		}

		public Chemical Map(IChemical chemical, ISetupModel setupModel)
		{
			if (chemical == null) {
				return null;
			}

			var cdfChemical = setupModel.FindChemical(chemical.ID);

			return cdfChemical ?? CreateAndAddChemical(chemical, setupModel);
		}

		private Chemical CreateAndAddChemical(IChemical chemical, ISetupModel setupModel)
		{
			var cdfChemical = CreateChemical(chemical, setupModel);

			// Products and its Chemicals list are both created when absent, so a setup model with
			// neither can still receive its first chemical.
			if (setupModel.Products == null) {
				setupModel.Products = new Products();
			}

			if (setupModel.Products.Chemicals == null) {
				setupModel.Products.Chemicals = new List<Chemical>();
			}

			setupModel.Products.Chemicals.Add(cdfChemical);

			return cdfChemical;
		}

		private Chemical CreateChemical(IChemical chemical, ISetupModel setupModel)
		{
			var cdfChemical = _entityMapper.Map<Chemical>(chemical);

			cdfChemical.Brand = _brandMapper.Map(chemical.Brand, setupModel);

			cdfChemical.EpaRegistrationNumber = chemical.EPARegistrationNumber;

			cdfChemical.MaterialClassification =
				MaterialClassificationConverter.Convert(chemical.MaterialClassification);
			cdfChemical.MaterialClassificationSpecified = true;

			cdfChemical.IsRestrictedUse = chemical.RestrictedUse;
			cdfChemical.IsRestrictedUseSpecified = true;

			cdfChemical.ReferenceId = chemical.RefID;
			cdfChemical.ReferenceIdSpecified = true;

			var cdfChemicalType = _chemicalTypeMapper.Map(chemical.ChemicalType, setupModel);
			cdfChemical.ChemicalType = cdfChemicalType;

			// Set if the chemical is a carrier type
			if (cdfChemicalType.IsCarrierType()) {
				// IsCarrier is set only when the type is a carrier type; otherwise both it and its
				// Specified flag keep whatever the entity mapper produced.
				cdfChemical.IsCarrier = true;
				cdfChemical.IsCarrierSpecified = true;
			}

			cdfChemical.ProductDetails = _productDetailsMapper.Map(chemical.ProductDetails, setupModel);

			return cdfChemical;
		}
	}
}
