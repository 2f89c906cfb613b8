/*
 * Builds the mapper set for another export target: each Create method returns a new mapper over
 * the given IRcdModelFactory, and nothing is cached between calls. It matches the GS2_1800 set
 * except for the field export stream mapper, which here is FieldExportStreamMapper paired with a
 * FieldPrescriptionLayerLayerMapper. The implement-definition mapper and the object model exporter
 * receive this factory, so any further mappers they request come from this set.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories
{
    public class GS2_2600MapperFactory : IMapperFactory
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
            // The stream mapper and its prescription layer mapper are both given the same model
            // factory instance that was passed in.
            return new FieldExportStreamMapper(factory, new FieldPrescriptionLayerLayerMapper(factory));
        }

        public ICircleTrackMapper CreateCircleTrackMapper(IRcdModelFactory factory)
        {
            return new CircleTrackMapperBase(factory);
        }
    }
}
