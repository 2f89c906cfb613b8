using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
	/// <summary>
	/// Converter class for HitchType
	/// </summary>
	public class HitchTypeConverter : IHitchTypeConverter
    {
        /// <summary>
        /// Define a formal mapping between ADAPT HitchTypeEnum and Common HitchType dti values.
        /// </summary>
        /// <param name="hitchPoint">The hitch point.</param>
        /// <param name="hasPositiveInlineOffset">The value indicating whether the equipment has positive inline offset. </param>
        /// <returns>DefinedTypeValue.</returns>
        public RepresentationSystem.DefinedTypeValue Convert(ADM.Equipment.HitchPoint hitchPoint, bool hasPositiveInlineOffset)
        {
            // A missing hitch point gives no hitch type value, and callers have to handle the null
            // result.
            if (hitchPoint == null)
            {
                return null;
            }

            RepresentationSystem.EnumerationMember value;
            // Drawbar, rear two point, three point and rear pivot wagon hitch are mapped
            // explicitly; Unknown returns null, and every other enum member becomes a drawbar.
            switch (hitchPoint.HitchTypeEnum)
            {
                case ADM.Equipment.HitchTypeEnum.Drawbar:
                    value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDrawbar;
                    break;
                case ADM.Equipment.HitchTypeEnum.RearTwoPoint:
                    value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRearTwoPoint;
                    break;
                // The same ADAPT three point hitch maps to two different defined types, depending
                // on the inline offset sign the caller passes.
                case ADM.Equipment.HitchTypeEnum.ThreePoint:
                {
                    //If ADAPT exported a hitchpoint we have no way of knowing whether it came from an imp or tractor.
                    //imp has hitch point with positive offset, tractor have hitchpoint with negative offset. 
                    value = hasPositiveInlineOffset ? RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint : RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiThreePoint;
                    break;
                }

                case ADM.Equipment.HitchTypeEnum.RearPivotWagonHitch:
                    value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRearPivotWagonHitch;
                    break;
                // Unknown yields null rather than a default hitch type, unlike unlisted enum
                // members.
                case ADM.Equipment.HitchTypeEnum.Unknown:
                    return null;
                // Enum members with no explicit case are treated as a drawbar instead of being
                // dropped.
                default:
                    value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDrawbar;
                    break;
            }

            // The chosen member is always wrapped in the hitch type representation.
            return new RepresentationSystem.DefinedTypeValue(RepresentationSystem.RepresentationInstanceList.dtHitchType, value);
        }
	}
}
