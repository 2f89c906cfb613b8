/*
 * Pairs the shared time fields from SampleBase with one protobuf generic event record.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class EventSample:SampleBase
    {
        public ProtoGenericEvent EventData { get; set; }

    }
}
