/*
 * Declares a contract that widens a list of uint to a list of long; any uint value fits in a long.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IUintMapper
    {
        List<long> Map(List<uint> protoUints);
    }
}
