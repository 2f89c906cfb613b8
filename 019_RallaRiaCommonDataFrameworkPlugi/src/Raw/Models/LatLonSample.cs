/*
 * Sample model with nullable position, elevation, speed, heading, accuracy and yaw rate values,
 * plus epoch reason and differential type. An unset field stays null rather than zero.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class LatLonSample : SampleBase
    {
        public long? LatitudeDelta { get; set; }
        public long? LongitudeDelta { get; set; }
        public int? ElevationDelta { get; set; }
        public int? SpeedDelta { get; set; }

        public int? HeadingDelta { get; set; }
        public int? VerticalAccuracyDelta { get; set; }
        /// <summary>
        /// Accuracy is the only numeric field here whose name does not mark it as a delta.
        /// </summary>
        public int? Accuracy { get; set; }
        public EDataEpochReason? Reason { get; set; }
        public EDifferentialType? DifferentialType { get; set; }

        public int? DistanceDelta { get; set; }
        public int? YawRateDelta { get; set; }
        public bool? IsInreverse { get; set; }
    }
}
