/*
 * Converts the Gen4 setup model's chemical products into common object-model chemicals. Base
 * fields come from the EPA product mapper, and each chemical type is resolved by GUID: first in
 * the common setup model, otherwise by copying the matching Gen4 type into that model. Because
 * copied types are added to the common model's ChemicalTypes list, later chemicals that share a
 * type get the same instance, so the common model changes during mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Chemical = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Chemical;
using Gen4SetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel;
using ProductType = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	public class ChemicalMapper : IChemicalMapper
	{
		private readonly IEpaProductMapper _epaProductMapper;
		private readonly IProductTypeMapper _productTypeMapper;

		public ChemicalMapper()
			: this(new EpaProductMapper(), new ProductTypeMapper())
		{
		}

		public ChemicalMapper(IEpaProductMapper epaProductMapper, IProductTypeMapper productTypeMapper)
		{
			_epaProductMapper = epaProductMapper;
			_productTypeMapper = productTypeMapper;
		}

		public List<ObjectModel.Setup.Chemical> Map(Gen4SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel)
		{
			// A missing Inputs, Products or Chemical list gives an empty list. Null source entries
			// are skipped, but an entry whose EPA mapping returns null still appears as a null
			// element.
			return gen4SetupModel.Inputs?.Products?.Chemical?.Where(x => x != null).Select(s => Map(s, gen4SetupModel, comSetupModel)).ToList() ??
				   new List<ObjectModel.Setup.Chemical>();
		}

		public ObjectModel.Setup.Chemical Map(Chemical gen4Chemical, Gen4SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel)
		{
			ObjectModel.Setup.Chemical chemical = _epaProductMapper.Map<ObjectModel.Setup.Chemical>(gen4Chemical);
			if (chemical == null)
				return null;

			var chemicalType = MapChemicalType(gen4Chemical.ChemicalType, gen4SetupModel, comSetupModel);
			chemical.ChemicalType = chemicalType;

			// A carrier type sets the carrier flag and marks it as specified; otherwise both are
			// left as the EPA mapper set them.
			if (chemicalType.IsCarrierType())
			{
				chemical.IsCarrier = true;
				chemical.IsCarrierSpecified = true;
			}

			return chemical;
		}


		private ProductType MapChemicalType(string chemicalTypeStringGuid, Gen4SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel)
		{
			if (string.IsNullOrEmpty(chemicalTypeStringGuid))
				return null;

			// Guid.Parse throws on a non-empty string that is not a valid GUID.
			ProductType chemicalType = comSetupModel.FindChemicalType(Guid.Parse(chemicalTypeStringGuid));
			if (chemicalType != null)
				return chemicalType;

			// This fallback compares strings exactly, so the Gen4 type's StringGuid must match the
			// reference's text and casing.
			var gen4ExistingChemicalType = gen4SetupModel.ChemicalType?.FirstOrDefault(x => x.StringGuid == chemicalTypeStringGuid);
			if (gen4ExistingChemicalType != null)
				return CreateAndAddChemicalType(gen4ExistingChemicalType, comSetupModel);

			return null;
		}

		private ProductType CreateAndAddChemicalType(CardModel.SetupModel.ProductType gen4ExistingChemicalType, ObjectModel.Setup.SetupModel comSetupModel)
		{
			ProductType comChemicalType = _productTypeMapper.Map(gen4ExistingChemicalType);

			// If the ChemicalTypes list is null, need to instantiate it before trying to add an item to the list
			if (comSetupModel.ChemicalTypes == null)
				comSetupModel.ChemicalTypes = new List<ProductType>();

			// Add the item to the list
			comSetupModel.ChemicalTypes.Add(comChemicalType);

			return comChemicalType;
		}
	}
}
