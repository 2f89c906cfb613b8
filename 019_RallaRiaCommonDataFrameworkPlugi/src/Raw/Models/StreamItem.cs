/*
 * Names one stream and holds its samples, typed to any SampleBase subclass.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class StreamItem<T> where T : SampleBase
    {
        public string Name { get; set; }
        public List<T> Samples { get; set; }
    }
}
