/*
 * Turns a defined-type hitch value into ADAPT's HitchTypeEnum by comparing its enumeration member
 * with == against specific DefinedTypeEnumerationInstanceList entries. Null input gives Unknown,
 * while a value whose member matches none of them gives Other.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public class HitchTypeConverter : IHitchTypeConverter
    {
        public HitchTypeEnum Convert(DefinedTypeValue definedTypeValue)
        {
            if (definedTypeValue == null)
            {
                return HitchTypeEnum.Unknown;
            }

            if (definedTypeValue.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearTwoPoint)
            {
                return HitchTypeEnum.TwoPoint;
            }

            // Both the front rigid three-point entry and the general three-point entry collapse to
            // ThreePoint.
            if (definedTypeValue.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint ||
                definedTypeValue.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiThreePoint)
            {
                return HitchTypeEnum.ThreePoint;
            }

            // A rear pivot wagon hitch is exported as Drawbar.
            if (definedTypeValue.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearPivotWagonHitch)
            {
                return HitchTypeEnum.Drawbar;
            }

            return HitchTypeEnum.Other;
        }
    }
}
