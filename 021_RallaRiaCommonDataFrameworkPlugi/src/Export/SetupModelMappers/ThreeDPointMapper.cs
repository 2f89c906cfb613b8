/*
 * Copies a setup-model 3D point into the card-model point and substitutes defaults for missing
 * values. A null elevation becomes 0.0, and a slope that is null or exactly 0 becomes 1.0 (slope 0
 * gives 1.0, slope 2.5 gives 2.5). SlopeSpecified is copied as it is, whatever that substitution
 * did.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ThreeDPointMapper : IThreeDPointMapper
    {
        /// <summary>
        /// threeDPoint is dereferenced without a check, so callers must pass a non-null point.
        /// </summary>
        public Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ThreeDPoint Map(ObjectModel.Setup.ThreeDPoint threeDPoint)
        {
            var gen4ThreeDPoint = new Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ThreeDPoint
                                      {
                                          Elevation     = threeDPoint.Elevation           ?? 0.0,
                                          Latitude      = threeDPoint.Latitude,
                                          Longitude     = threeDPoint.Longitude,
                                          Slope         = threeDPoint.Slope.HasValue && threeDPoint.Slope != 0 ? threeDPoint.Slope.Value : 1.0,
                                          SlopeSpecified = threeDPoint.SlopeSpecified
                                      };
            return gen4ThreeDPoint;
        }
    }
}
