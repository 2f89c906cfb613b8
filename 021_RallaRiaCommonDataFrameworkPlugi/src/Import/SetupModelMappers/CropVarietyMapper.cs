/*
 * Builds framework CropVariety products from the protobuf setup model and resolves each variety's
 * crop reference. Each variety is mapped by the product mapper and its name is trimmed. Its
 * numeric crop id is looked up first among crops the framework setup model already holds, then in
 * the protobuf model's crop list. A crop found only in the protobuf list is mapped and appended to
 * the framework model, so mapping varieties changes comSetupModel as a side effect.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly IProductMapper _productMapper;
        private readonly ICropMapper _cropMapper;

        public CropVarietyMapper() : this(new ProductMapper(), new CropMapper())
        {
        }

        public CropVarietyMapper(IProductMapper productMapper, ICropMapper cropMapper)
        {
            _productMapper = productMapper;
            _cropMapper = cropMapper;
        }

        public List<RallaRia.CommonDataFramework.ObjectModel.Setup.CropVariety> Map(
            RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel gen4SetupModel, RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel comSetupModel)
        {
            // gen4SetupModel itself must not be null, but a null Inputs, Products or CropVariety
            // gives an empty list. Null varieties are skipped, while a variety the product mapper
            // turns into null stays in the list as null.
            return (gen4SetupModel.Inputs?.Products?.CropVariety?.
                Where(x => x != null).
                Select(s => Map(s, gen4SetupModel, comSetupModel)).
                ToList()) 
                ?? new List<ObjectModel.Setup.CropVariety>();
        }

        private ObjectModel.Setup.CropVariety Map(RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.CropVariety gen4CropVariety, RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel gen4SetupModel, RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel comSetupModel)
        {
            var mappedCropVariety = _productMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.CropVariety>(gen4CropVariety);

            if (mappedCropVariety != null)
            {
                // On the protobuf side Crop holds only an id, so here it is replaced by a
                // framework Crop object, or by null when the id cannot be resolved.
                mappedCropVariety.Crop = MapCrop(gen4CropVariety.Crop, gen4SetupModel, comSetupModel);
                mappedCropVariety.Name = mappedCropVariety?.Name?.Trim();
            }

            return mappedCropVariety;
        }

        private RallaRia.CommonDataFramework.ObjectModel.Setup.Crop MapCrop(long cropId, RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SetupModel gen4SetupModel, RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel comSetupModel)
        {
            // Checking the framework model first means a crop it already holds is reused rather
            // than mapped and added a second time.
            var existingCrop = comSetupModel.FindCrop(cropId);
            if (existingCrop != null)
            {
                return existingCrop;
            }

            // gen4SetupModel.Crop is enumerated without a null check. An id found in neither model
            // gives a null crop, and nothing is added.
            var inputDataCrop = gen4SetupModel.Crop.FirstOrDefault(x => x.Id == cropId);
            return inputDataCrop != null ? CreateAndAddCrop(inputDataCrop, comSetupModel) : null;
        }

        private RallaRia.CommonDataFramework.ObjectModel.Setup.Crop CreateAndAddCrop(
            RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Crop gen4ExistingCrop, RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel comSetupModel)
        {
            var existingCrop = _cropMapper.Map(gen4ExistingCrop);
            // Crops is created on first use so the Add below never runs against a null list.
            if (comSetupModel.Crops == null)
            {
                comSetupModel.Crops = new List<RallaRia.CommonDataFramework.ObjectModel.Setup.Crop>();
            }
            comSetupModel.Crops.Add(existingCrop);
            return existingCrop;
        }
    }
}
