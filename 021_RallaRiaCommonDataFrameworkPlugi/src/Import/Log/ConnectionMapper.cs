/*
 * Converts protobuf connection records into log-model Connection objects, producing one result per
 * input item in the same order. Offset, position and connection type are handed to three
 * sub-mappers, while the id and the inline pivot offset are copied unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ConnectionMapper : IConnectionMapper
    {
        private readonly IOffsetMapper _offsetMapper;
        private readonly IConnectionPositionMapper _connectionPositionMapper;
        private readonly IConnectionTypeMapper _connectionTypeMapper;

        /// <summary>
        /// The parameterless constructor wires in the default concrete sub-mappers. The other
        /// constructor lets callers supply their own implementations.
        /// </summary>
        public ConnectionMapper() : this(new OffsetMapper(), new ConnectionPositionMapper(), new ConnectionTypeMapper())
        {
        }

        public ConnectionMapper(IOffsetMapper offsetMapper, IConnectionPositionMapper connectionPositionMapper,
                                IConnectionTypeMapper connectionTypeMapper)
        {
            _offsetMapper = offsetMapper;
            _connectionPositionMapper = connectionPositionMapper;
            _connectionTypeMapper = connectionTypeMapper;
        }

        public List<Connection> Map(IEnumerable<ProtoConnection> connections)
        {
            // A null input gives a new empty list rather than null, so callers can iterate the
            // result without checking it first.
            if (connections != null)
            {
                // The method group calls the private per-item overload. ToList runs every
                // sub-mapper immediately instead of deferring the work.
                return connections.Select(Map).ToList();
            }
            return new List<Connection>();
        }

        private Connection Map(ProtoConnection connection)
        {
            return new Connection
            {
                Id = connection.connection_id,
                ConnectionOffset = _offsetMapper.Map(connection.connection_offset_mm),
                InlinePivotOffsetMm = connection.inline_pivot_offset_mm,
                Position = _connectionPositionMapper.Map(connection.position),
                ConnectionType = _connectionTypeMapper.Map(connection.connection_type),
            };
        }
    }
}
