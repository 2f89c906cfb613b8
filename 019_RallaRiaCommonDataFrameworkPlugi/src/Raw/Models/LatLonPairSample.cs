/*
 * Sample model with nullable left and right latitude and longitude deltas, plus epoch reason,
 * implement heading, speed, distance and a reverse flag. An unset field is null, not zero, so
 * readers must check HasValue before using it.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class LatLonPairSample:SampleBase
    {
        public long? LeftLatitudeDelta { get; set; }
        public long? LeftLongitudeDelta { get; set; }
        public long? RightLatitudeDelta { get; set; }
        public long? RightLongitudeDelta { get; set; }
        public EDataEpochReason? Reason { get; set; }
        public int? ImplementHeadingDelta { get; set; }
        public int? SpeedDelta { get; set; }
        public int? DistanceDelta { get; set; }
        public bool? IsInReverse { get; set; }
    }
}
