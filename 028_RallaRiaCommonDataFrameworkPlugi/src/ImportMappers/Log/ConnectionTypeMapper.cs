/*
 * Translates a hitch type from the representation system into the object model's ConnectionType by
 * testing its enumeration member against five known hitch members in turn.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using DefinedTypeEnumerationInstanceList = RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class ConnectionTypeMapper : IConnectionTypeMapper
    {
        public ConnectionType? Map(DefinedTypeValue hitchType)
        {
            // A null hitch type yields null rather than Unknown, so a missing value stays
            // distinguishable from an unrecognised one.
            if (hitchType == null) return null;

            // If new connection types are added, this mapping will need to be updated
            if (hitchType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiDrawbar) return ConnectionType.Drawbar;
            if (hitchType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint) return ConnectionType.FrontHitch3Point;
            // A rear pivot wagon hitch maps to HitchDraw, kept separate from the Drawbar case
            // above.
            if (hitchType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearPivotWagonHitch) return ConnectionType.HitchDraw;
            if (hitchType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearTwoPoint) return ConnectionType.Hitch2Point;
            if (hitchType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiThreePoint) return ConnectionType.Hitch3Point;

            // Any member not matched by the five checks above ends up here.
            return ConnectionType.Unknown; // default value
        }
    }
}
