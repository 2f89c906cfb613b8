/*
 * Converts a protobuf Load into an object model Load, returning null for a null input.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class LoadMapper : ILoadMapper
    {
        public Load Map(CardModel.Models.Protobuf.session.Load gen4Load)
        {
            if (gen4Load == null)
            {
                return null;
            }

            // A null or whitespace load_uuid gives Guid.Empty, and any other value is passed to
            // Guid.Parse. A missing sequence number becomes 0 before the cast to int.
            return new Load
                   {
                       ID = string.IsNullOrWhiteSpace(gen4Load.load_uuid) ? Guid.Empty : Guid.Parse(gen4Load.load_uuid),
                       Number = (int) (gen4Load.load_sequence_number ?? 0)
                   };
        }
    }
}
