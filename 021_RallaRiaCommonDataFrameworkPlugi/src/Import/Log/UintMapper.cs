/*
 * Widens protobuf uint ids to long, giving a new empty list for null or empty input, so [7,
 * 4294967295] becomes [7, 4294967295] unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class UintMapper : IUintMapper
    {
        public List<long> Map(List<uint> protoUints)
        {
            if (protoUints == null || !protoUints.Any())
            {
                return new List<long>();
            }
			return protoUints.Select(protoPropertyDataId => (long)protoPropertyDataId).ToList();
        }
    }
}
