/*
 * Writes a framework object model to a card. It asks the mapper factory for an object-model
 * exporter bound to the given model factory, then maps the object model using the GS2_2600 display
 * info constant. Plugin.Export calls it with a factory already created for the target card path.
 */
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCD.GS2_2600Plugin
{
    public class ModelExporter : IModelExporter
    {
        public void Export(IRcdModelFactory factory, IMapperFactory mapperFactory, IObjectModel objectModel)
        {
            IObjectModelExporter objectModelMapper = GetObjectModelExporter(factory, mapperFactory);
            objectModelMapper.Map(objectModel, DisplayInfo.Current_GS2_2600);
        }

        private IObjectModelExporter GetObjectModelExporter(IRcdModelFactory factory, IMapperFactory mapperFactory)
        {
            return mapperFactory.CreateObjectModelExporter(factory);
        }
    }
}
