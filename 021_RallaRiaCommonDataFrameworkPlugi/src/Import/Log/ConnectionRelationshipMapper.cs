/*
 * Turns protobuf connection relationships into log-model relationships. Each one links a source
 * connection and frame to a target connection and frame by id.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ConnectionRelationshipMapper : IConnectionRelationshipMapper
    {
        /// <summary>
        /// A null list gives an empty list, and null entries are dropped. For example, an input of
        /// [a, null, b] yields two relationships, in the order a, b.
        /// </summary>
        public List<ConnectionRelationship> Map(List<ProtoConnectionRelationship> protoConnectionRelationships) =>
            protoConnectionRelationships?.Where(x => x != null)
                                        .Select(Map)
                                        .ToList() ?? new List<ConnectionRelationship>();

        private ConnectionRelationship Map(ProtoConnectionRelationship protoConnectionRelationship)
        {
            return new ConnectionRelationship
            {
                SourceConnectionId = protoConnectionRelationship.source_connection_id,
                SourceFrameId = protoConnectionRelationship.source_frame_id,
                TargetConnectionId = protoConnectionRelationship.target_connection_id,
                TargetFrameId = protoConnectionRelationship.target_frame_id
            };
        }
    }
}
