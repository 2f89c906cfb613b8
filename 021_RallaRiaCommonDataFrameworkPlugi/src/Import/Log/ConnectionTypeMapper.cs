/*
 * Translates a nullable protobuf connection type into the matching log-model ConnectionType. The
 * types are hitches, couplings, a drawbar and three-point mounts, with one case for each named
 * protobuf value.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ConnectionTypeMapper : IConnectionTypeMapper
    {
        public ConnectionType? Map(EConnectionType? protoConnectionType)
        {
            if (!protoConnectionType.HasValue)
            {
                // A missing value returns null, which callers can tell apart from an explicit
                // CT_UNDEFINED, which maps to Undefined.
                return null;
            }
            // Each named case maps one-to-one by name. If a value is added to the protobuf enum,
            // it needs its own case here, or it will be read as Undefined.
            switch (protoConnectionType)
            {
                case EConnectionType.CT_BALL_HITCH:
                    return ConnectionType.BallHitch;
                case EConnectionType.CT_CLEVIS_COUPLING:
                    return ConnectionType.ClevisCoupling;
                case EConnectionType.CT_CUNA_HITCH:
                    return ConnectionType.CunaHitch;
                case EConnectionType.CT_HITCH_HOOK:
                    return ConnectionType.HitchHook;
                case EConnectionType.CT_PITON_TYPE_COUPLING:
                    return ConnectionType.PitonTypeCoupling;
                case EConnectionType.CT_THREE_POINT_HITCH_MOUNTED:
                    return ConnectionType.ThreePointHitchMounted;
                case EConnectionType.CT_THREE_POINT_HITCH_MOUNTED_FRONT:
                    return ConnectionType.ThreePointHitchMountedFront;
                case EConnectionType.CT_THREE_POINT_HITCH_SEMI_MOUNTED:
                    return ConnectionType.ThreePointHitchSemiMounted;
                case EConnectionType.CT_TRACTOR_DRAWBAR:
                    return ConnectionType.TractorDrawbar;
                case EConnectionType.CT_UNDEFINED:
                    return ConnectionType.Undefined;
                // Unlisted values, including unnamed numeric values cast to the enum, become
                // Undefined instead of null or an exception.
                default:
                    return ConnectionType.Undefined;
            }
        }
    }
}
