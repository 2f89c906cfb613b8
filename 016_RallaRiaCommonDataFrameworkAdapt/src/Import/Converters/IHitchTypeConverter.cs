/*
 * Declares one call that returns a RepresentationSystem DefinedTypeValue from an ADAPT HitchPoint
 * and a flag for a positive inline offset.
 */
using Adapt = AgGateway.ADAPT.ApplicationDataModel.Equipment;




namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters {
    public interface IHitchTypeConverter {
        RallaRia.Representation.RepresentationSystem.DefinedTypeValue Convert(Adapt.HitchPoint hitchPoint, bool hasPositiveInlineOffset);
    }
}
