/*
 * Sample carrying one nullable long value delta beside the inherited time fields.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class ValueSample:SampleBase
    {
        public long? ValueDelta { get; set; }
    }
}
