/*
 * Declares conversion of one ADAPT logged-data load into a log Load.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ADM = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ILoadMapper
    {
        Load Map(ADM.LoggedData.Load load);
    }
}
