/*
 * Copies a card-model 3D point's latitude, longitude, elevation and slope into a setup-model
 * point, returning null for a null input.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ThreeDPointMapper : IThreeDPointMapper
    {
        public ObjectModel.Setup.ThreeDPoint Map(CardModel.SetupModel.ThreeDPoint gen4ThreeDPoint)
        {
            if (gen4ThreeDPoint == null)
            {
                return null;
            }

            // Elevation is always flagged as specified, while the slope flag follows the source,
            // so an unset slope stays unset.
            var threeDPoint = new ObjectModel.Setup.ThreeDPoint()
            {
                Elevation = gen4ThreeDPoint.Elevation,
                ElevationSpecified = true,
                Latitude = gen4ThreeDPoint.Latitude,
                Longitude = gen4ThreeDPoint.Longitude,
                Slope = gen4ThreeDPoint.Slope
            };

            threeDPoint.SlopeSpecified = gen4ThreeDPoint.SlopeSpecified;

            return threeDPoint;
        }
    }
}
