/*
 * Declares conversion of a representation-system DefinedTypeValue into the ADAPT logistics
 * GpsSourceEnum.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public interface IGpsSourceTypeConverter
    {
        GpsSourceEnum Convert(DefinedTypeValue cdfValue);
    }
}
