/*
 * Converts a protobuf crop season into a log-model CropSeason, looking up the crop name in the
 * reference data by crop id.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class CropSeasonMapper : ICropSeasonMapper
    {
        public CropSeason Map(CardModel.Models.Protobuf.masterdata.CropSeason cropSeason, ReferenceDataContext referenceDataContext)
        {
            if (cropSeason == null)
            {
                return null;
            }
            // If the reference data has no crop list, or no crop with this id, the name stays
            // null. When ids are duplicated, the first match wins.
            var protoCrop = referenceDataContext.crop?.FirstOrDefault(c => c.crop_id == cropSeason.crop_id);
            // A missing crop id becomes 0, and missing start or end times become the type's
            // default value.
            return new CropSeason
            {
                Crop = new ObjectModel.Setup.Crop
                {
                    Id = cropSeason.crop_id ?? 0,
                    Name = protoCrop?.name
                },
                Name = cropSeason.crop_season_name,
                StartTime = cropSeason.start_time.GetValueOrDefault(),
                EndTime = cropSeason.end_time.GetValueOrDefault(),
            };
        }
    }
}
