/*
 * Base of every sample type: two nullable long time fields that each derived sample inherits.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class SampleBase
    {
        public long? TimeDelta { get; set; }
        public long? ActualTime { get; set; }
    }
}
