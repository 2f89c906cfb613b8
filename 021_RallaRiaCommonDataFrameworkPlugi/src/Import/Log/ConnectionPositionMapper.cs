/*
 * Translates a nullable protobuf connection position into the log-model ConnectionPosition, and
 * keeps a missing value as null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ConnectionPositionMapper : IConnectionPositionMapper
    {
        public ConnectionPosition? Map(EConnectionPosition? protoConnectionPosition)
        {
            if (!protoConnectionPosition.HasValue)
            {
                // Passing null through keeps "no position given" separate from an explicit
                // Undefined.
                return null;
            }
            switch (protoConnectionPosition)
            {
                case EConnectionPosition.CP_FRONT:
                    return ConnectionPosition.Front;
                case EConnectionPosition.CP_REAR:
                    return ConnectionPosition.Rear;
                case EConnectionPosition.CP_UNDEFINED:
                    return ConnectionPosition.Undefined;
                // Any other enum value, including an unnamed numeric value, falls back to
                // Undefined instead of throwing.
                default:
                    return ConnectionPosition.Undefined;
            }
        }
    }
}
