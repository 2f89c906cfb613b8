/*
 * Builds the mapper set for one export target: each Create method returns a new mapper over the
 * given IRcdModelFactory, and nothing is cached between calls. The implement-definition mapper and
 * the object model exporter also receive this factory, so any further mappers they ask it for come
 * from this same set. Here the field export stream mapper is FieldExportStreamMapperBase, built
 * from the model factory alone.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories
{
    public class GS2_1800MapperFactory : IMapperFactory
    {
        public IABLineMapper CreateABLineMapper(IRcdModelFactory factory)
        {
            return new ABLineMapperBase(factory);
        }

        public IImplementSettingsMapper CreateImplementSettingsMapper(IRcdModelFactory factory)
        {
            return new ImplementSettingsMapperBase(factory);
        }

        public IImplementDefinitionMapper CreateImplementDefinitionMapper(IRcdModelFactory factory)
        {
            return new ImplementDefinitionMappperBase(factory, this);
        }

        /// <summary>
        /// The curved track shape layer mapper is the only mapper in this set built without a model
        /// factory.
        /// </summary>
        public ICurvedTrackLineShapeLayerMapper CreateCurvedTrackShapeLayerMapper()
        {
            return new CurvedTrackLineShapeLayerMapperBase();
        }

        /// <summary>
        /// This method will return a generic exporter.
        /// </summary>
        public IObjectModelExporter CreateObjectModelExporter(IRcdModelFactory factory)
        {
            return new ObjectModelExporter(factory, this);
        }

        public IFieldExportStreamMapper CreateFieldExportStreamMapper(IRcdModelFactory factory)
        {
            return new FieldExportStreamMapperBase(factory);
        }

        public ICircleTrackMapper CreateCircleTrackMapper(IRcdModelFactory factory)
        {
            return new CircleTrackMapperBase(factory);
        }
    }
}
