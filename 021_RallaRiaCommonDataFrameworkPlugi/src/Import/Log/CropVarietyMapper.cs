/*
 * Maps a protobuf variety to a CropVariety through VarietyMapper and trims its name. It can also
 * attach a crop, but only when that crop's id matches the variety's crop id.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly VarietyMapper _varietyMapper;
        public CropVarietyMapper() {
            _varietyMapper = new VarietyMapper();
        }
        public CropVariety Map(Variety variety)
        {
            var cropVariety = _varietyMapper.Map<CropVariety>(variety);
            if (cropVariety != null)
            {
                // Surrounding whitespace is removed, so " Corn " becomes "Corn". A null name stays
                // null.
                cropVariety.Name = cropVariety.Name?.Trim();
            }

            return cropVariety;
        }

        public CropVariety Map(Variety variety, Crop crop)
        {
            var cropVariety = Map(variety);
            if (variety != null && crop != null)
            {
                // The crop is attached only when the ids match, so a crop for a different variety
                // leaves Crop unset.
                if (variety.crop_id == crop.Id)
                {
                    cropVariety.Crop = crop;
                }
            }
            return cropVariety;
        }
    }
}
