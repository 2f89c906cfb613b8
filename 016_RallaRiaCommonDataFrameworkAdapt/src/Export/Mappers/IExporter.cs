/*
 * Declares one entry point turning an IObjectModel into an ADAPT ApplicationDataModel.
 */
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IExporter {
        AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel Export(IObjectModel objectModel);
    }
}
