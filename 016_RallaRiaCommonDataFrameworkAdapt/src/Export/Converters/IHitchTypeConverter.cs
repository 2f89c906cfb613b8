/*
 * Declares conversion of a representation-system DefinedTypeValue into the ADAPT equipment
 * HitchTypeEnum value.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public interface IHitchTypeConverter
    {
        HitchTypeEnum Convert(DefinedTypeValue definedTypeValue);
    }
}
