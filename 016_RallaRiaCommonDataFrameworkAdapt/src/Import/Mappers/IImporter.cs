/*
 * Declares mapping a whole ADAPT ApplicationDataModel into one IObjectModel in a single call.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using adm = AgGateway.ADAPT.ApplicationDataModel.ADM;


namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImporter
    {
        IObjectModel Map(adm.ApplicationDataModel applicationDataModel);
    }
}
