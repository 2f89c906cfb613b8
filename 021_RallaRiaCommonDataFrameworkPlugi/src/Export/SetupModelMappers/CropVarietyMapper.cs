/*
 * Converts setup-model crop varieties into card-model ones, reusing the entry gen4SetupModel
 * already holds for the same Id and building a new one only when that lookup returns null. New
 * entries start from the injected IProductMapper and then take their Crop from the source crop's
 * Id.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
    using System.Collections.Generic;
    using System.Linq;
    using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ISetupModel;

    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly IProductMapper _productMapper;

        public CropVarietyMapper()
            : this(new ProductMapper())
        {
        }

        public CropVarietyMapper(IProductMapper productMapper)
        {
            _productMapper = productMapper;
        }

        public List<CardModel.SetupModel.CropVariety> Map(List<Setup.CropVariety> comCropVarieties, ISetupModel gen4SetupModel)
        {
            // A null list gives an empty list and null elements are skipped; an element for which
            // both the lookup and the product mapper return null appears as null in the result.
            return comCropVarieties?.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList() ?? new List<CardModel.SetupModel.CropVariety>();
        }

        private CardModel.SetupModel.CropVariety Map(Setup.CropVariety comCropVariety, ISetupModel gen4SetupModel)
        {
            return gen4SetupModel.FindCropVariety(comCropVariety.Id) ?? GetGen4CropVariety(comCropVariety);
        }

        private CardModel.SetupModel.CropVariety GetGen4CropVariety(Setup.CropVariety comCropVariety)
        {
            var cropVariety = _productMapper.Map<CardModel.SetupModel.CropVariety>(comCropVariety);

            if (cropVariety == null)
            {
                return null;
            }

            // A missing source crop leaves Crop at 0.
            cropVariety.Crop = comCropVariety.Crop?.Id ?? 0;

            return cropVariety;
        }
    }
}
