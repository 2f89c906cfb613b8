/*
 * Builds the exported Chemical list for a setup model from a Setup.Products collection. Each
 * non-null chemical is reused from the model when found by id, otherwise mapped through the EPA
 * product mapper and given its chemical type guid. Carrier products are then appended as chemicals
 * of the "Carrier" type, and that type is added to the model's ChemicalType collection if missing,
 * so mapping changes the passed model.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ChemicalMapper : IChemicalMapper
    {
        private readonly IEpaProductMapper _epaProductMapper;
        private readonly IProductTypeMapper _productTypeMapper;

        public ChemicalMapper() : this(new EpaProductMapper(), new ProductTypeMapper())
        {
        }

        public ChemicalMapper(IEpaProductMapper epaProductMapper, IProductTypeMapper productTypeMapper)
        {
            _epaProductMapper = epaProductMapper;
            _productTypeMapper = productTypeMapper;
        }
        
        public List<Chemical> Map(Setup.Products products, ISetupModel gen4SetupModel)
        {

            // This early return also skips carrier products, so a null Chemicals list yields no
            // carriers even when carriers exist.
            if (products.Chemicals == null)
            {
                return new List<Chemical>();
            }

            // Nulls are filtered both before and after mapping, so a chemical the EPA mapper
            // cannot map is silently dropped.
            var gen4Chemicals = products.Chemicals
                ?.Where(x => x != null)
                .Select(y => Map(y, gen4SetupModel))
                .Where(x => x != null).ToList();

            // A carrier is added only when no already produced chemical has a StringGuid equal to
            // its CarrierID after RemoveBraces, which avoids duplicates.
            foreach (var comChemical in products.GetCarrierProducts().Where(c =>
                gen4Chemicals.All(x => x.StringGuid != GuidUtility.RemoveBraces(c.CarrierID))))
            {
                gen4Chemicals.Add(MapCarrier(comChemical, gen4SetupModel));
            }

            return gen4Chemicals;
        }

        private Chemical MapCarrier(Setup.EpaProduct comChemical, ISetupModel gen4SetupModel)
        {
            // First throws InvalidOperationException if OutOfBoxData has no type named "Carrier".
            var comProductType =
                OutOfBoxData.ChemicalTypes.First(x => x.Name == "Carrier");

            var gen4ProductType = _productTypeMapper.Map(comProductType);
            // The check uses the source type id, so several carriers add the type only once.
            if (gen4SetupModel.ChemicalType.FindById(comProductType.Id) == null)
            {
                gen4SetupModel.ChemicalType.Add(gen4ProductType);
            }

            return MapEpaProduct(comChemical, gen4ProductType);
        }

        private Chemical MapEpaProduct(Setup.EpaProduct comChemical, ProductType chemicalType)
        {
            var acp = _epaProductMapper.MapCarrier<Chemical>(comChemical);
            acp.ChemicalType = chemicalType?.StringGuid;
            return acp;
        }

        private Chemical Map(Setup.Chemical comChemical, ISetupModel gen4SetupModel)
        {
            // A chemical already in the model is returned unchanged, keeping its existing
            // ChemicalType.
            return gen4SetupModel.FindChemical(comChemical.Id) ??
                   GetGen4Chemical(comChemical);
        }

        private Chemical GetGen4Chemical(Setup.Chemical comChemical)
        {
            var gen4Chemical = _epaProductMapper.Map<Chemical>(comChemical);
            if (gen4Chemical == null)
            {
                return null;
            }

            gen4Chemical.ChemicalType = comChemical.ChemicalType?.StringGuid;
            return gen4Chemical;
        }
    }
}
