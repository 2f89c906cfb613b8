/*
 * Declares mapping of one setup-model ABLine into an ADAPT guidance AbLine, with a Catalog passed
 * alongside.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IABLineMapper
    {
        AbLine Map(ABLine cdfAbLines, Catalog catalog);
    }
}
