/*
 * Converts the card model's fertilizer products into common-model fertilizers, filling the shared
 * product fields through the EPA product mapper and then attaching a fertilizer type. The type is
 * looked up by GUID in the target setup model first. If it is not found there, the matching type
 * from the card model's FertilizerType list is mapped and appended to the target model's
 * FertilizerTypes. A type added while mapping one fertilizer is therefore already in the model
 * when later fertilizers are mapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CDFComSetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using CDFGen4Mapper = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class FertilizerMapper : IFertilizerMapper
    {
        private readonly IEpaProductMapper _epaProductMapper;
        private readonly IProductTypeMapper _productTypeMapper;

        public FertilizerMapper()
            : this(new EpaProductMapper(), new ProductTypeMapper())
        {

        }

        public FertilizerMapper(IEpaProductMapper epaProductMapper, IProductTypeMapper productTypeMapper)
        {
            _epaProductMapper = epaProductMapper;
            _productTypeMapper = productTypeMapper;
        }

        public List<CDFComSetupModel.Fertilizer> Map(SetupModel gen4SetupModel, CDFComSetupModel.SetupModel comSetupModel)
        {
            // Inputs, Products and Fertilizer may each be null, and any null link yields an empty
            // list; null fertilizers are filtered out before mapping.
            return gen4SetupModel.Inputs?.Products?.Fertilizer?
                .Where(x => x != null)
                .Select(s => Map(s, gen4SetupModel, comSetupModel)).ToList()
                        ?? new List<CDFComSetupModel.Fertilizer>();
        }

        public CDFComSetupModel.Fertilizer Map(Fertilizer gen4Fertilizer,
            SetupModel gen4SetupModel, CDFComSetupModel.SetupModel comSetupModel)
        {
            var comFertilizer = _epaProductMapper.Map<CDFComSetupModel.Fertilizer>(gen4Fertilizer);
            // The fertilizer type is resolved from its GUID string and stays null when the string
            // is empty or names no known type.
            comFertilizer.FertilizerType = MapFertilizerType(gen4Fertilizer.FertilizerType, gen4SetupModel, comSetupModel);
            return comFertilizer;
        }

        private CDFComSetupModel.ProductType MapFertilizerType(string fertilizerTypeStringGuid, SetupModel gen4SetupModel, CDFComSetupModel.SetupModel comSetupModel)
        {
            if (string.IsNullOrEmpty(fertilizerTypeStringGuid))
            {
                return null;
            }

            // Guid.Parse throws FormatException on a non-empty string that is not a GUID.
            var search = comSetupModel.FindFertilizerType(Guid.Parse(fertilizerTypeStringGuid));
            if (search != null)
            {
                return search;
            }

            var gen4ExistingFertilizerType = gen4SetupModel.FertilizerType
                .FirstOrDefault(x => x.StringGuid == fertilizerTypeStringGuid);

            // A GUID found in neither model leaves the fertilizer without a type rather than
            // failing.
            return gen4ExistingFertilizerType == null
                    ? null
                    : CreateAndAddFertilizerType(gen4ExistingFertilizerType, comSetupModel);
        }

        private CDFComSetupModel.ProductType CreateAndAddFertilizerType(ProductType gen4ExistingFertilizerType, CDFComSetupModel.SetupModel comSetupModel)
        {
            var mappedFertilizerType = _productTypeMapper.Map(gen4ExistingFertilizerType);
            // FertilizerTypes is created on first use so the Add below has a list to append to.
            if (comSetupModel.FertilizerTypes == null)
            {
                comSetupModel.FertilizerTypes = new List<CDFComSetupModel.ProductType>();
            }
            comSetupModel.FertilizerTypes.Add(mappedFertilizerType);

            return mappedFertilizerType;
        }
    }
}
