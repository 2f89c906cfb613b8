/*
 * Builds ImplementSettings from imported settings. The hitch type is copied as-is, and the turn
 * radius and physical width go through NumberConverter. Width and track spacing go through
 * MapDistanceChoice. Offsets are handed to an IImplementOffsetsMapper, which is an
 * ImplementOffsetsMapper unless another is passed to the second constructor. Null settings yield
 * null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ImplementSettingsMapper : IImplementSettingsMapper
    {
        private readonly IImplementOffsetsMapper _implementOffsetsMapper;

        public ImplementSettingsMapper()
            : this(new ImplementOffsetsMapper())
        {
        }

        public ImplementSettingsMapper(IImplementOffsetsMapper implementOffsetsMapper)
        {
            _implementOffsetsMapper = implementOffsetsMapper;
        }

        public ImplementSettings Map(IImplementSettings implementSettings, ISetupModel setupModel)
        {
            if (implementSettings == null)
            {
                return null;
            }
            ImplementSettings jdImplementSettings = new ImplementSettings
                {
                    HitchType = implementSettings.HitchType,
                    InGroundTurnRadius = NumberConverter.Convert(
                        implementSettings.ImplementInGroundTurnRadius, setupModel.UnitOfMeasureSystem),
                    PhysicalImplementWidth = NumberConverter.Convert(
                        implementSettings.PhysicalWidth, setupModel.UnitOfMeasureSystem),
                };
            // MapDistanceChoice reads its argument without a null check. These guards leave a
            // missing width or track spacing as an unset property instead of calling it.
            if (implementSettings.Width != null)
                jdImplementSettings.ImplementWidth = MapDistanceChoice(implementSettings.Width, setupModel);
            if (implementSettings.TrackSpacing != null)
                jdImplementSettings.TrackSpacing = MapDistanceChoice(implementSettings.TrackSpacing, setupModel);
            // Null Offsets pass through as null, because ImplementOffsetsMapper returns null for
            // them.
            jdImplementSettings.Offsets = _implementOffsetsMapper.Map(implementSettings.Offsets, setupModel);
            return jdImplementSettings;
        }

        /// <summary>
        /// UseRowDistance picks the variant. When it is true, the result is a RowDistance whose row
        /// width and number of rows are both converted. Otherwise the result is a Distance holding
        /// only the converted distance, and the row fields are never read.
        /// </summary>
        private DistanceChoice MapDistanceChoice(IDistanceChoice distanceChoice, ISetupModel setupModel)
        {
            if (distanceChoice.UseRowDistance)
            {
                return new RowDistance
                    {
                        Width = NumberConverter.Convert(distanceChoice.RowDistance.RowWidth, setupModel.UnitOfMeasureSystem),
                        NumberOfRows = NumberConverter.Convert(distanceChoice.RowDistance.NumberOfRows, setupModel.UnitOfMeasureSystem),
                    };
            }
            return new Distance
                {
                    Width = NumberConverter.Convert(distanceChoice.Distance, setupModel.UnitOfMeasureSystem),
                };
        }
    }
}
