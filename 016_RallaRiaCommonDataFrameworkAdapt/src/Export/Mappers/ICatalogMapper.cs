/*
 * Declares a void Map taking an ISetupModel, a profile string and a caller-supplied ADAPT Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ICatalogMapper
    {
        void Map(ISetupModel setupModel, string profile, Catalog catalog);
    }
}
