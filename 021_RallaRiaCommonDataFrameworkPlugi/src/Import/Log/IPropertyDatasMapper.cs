/*
 * Declares a contract that turns a list of ProtoPropertyData into a sequence of Log PropertyData.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
   public interface IPropertyDatasMapper
    {
        /// <summary>
        /// The result is IEnumerable, not List, so a caller that needs a count or an index must
        /// materialize it first.
        /// </summary>
        IEnumerable<PropertyData> Map(List<ProtoPropertyData> protoPropertyData);
    }
}
