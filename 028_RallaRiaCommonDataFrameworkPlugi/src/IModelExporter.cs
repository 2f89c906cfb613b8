/*
 * Declares an export that uses an RCD model factory and a mapper factory to write out an object
 * model.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    public interface IModelExporter
    {
        void Export(IRcdModelFactory factory, IMapperFactory mapperFactory, IObjectModel objectModel);
    }
}
