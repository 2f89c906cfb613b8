/*
 * Builds the mapper set for a third export target, returning a new mapper per call over the given
 * IRcdModelFactory. The AB line, implement settings, implement definition and circle track mappers
 * are the 2630 variants. The curved track mapper, object model exporter and field export stream
 * mapper are built exactly as in the GS2_2600 set.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories
{
    public class GS3_2630MapperFactory : IMapperFactory
    {
        public IABLineMapper CreateABLineMapper(IRcdModelFactory factory)
        {
            return new ABLine2630Mapper(factory);
        }

        public IImplementSettingsMapper CreateImplementSettingsMapper(IRcdModelFactory factory)
        {
            return new ImplementSettings2630Mapper(factory);
        }

        public IImplementDefinitionMapper CreateImplementDefinitionMapper(IRcdModelFactory factory)
        {
            // Receives this factory as well, so any mapper it requests through it is one of the
            // 2630 variants listed here.
            return new ImplementDefinition2630Mapper(factory, this);
        }

        public ICurvedTrackLineShapeLayerMapper CreateCurvedTrackShapeLayerMapper()
        {
            return new CurvedTrackLineShapeLayerMapperBase();
        }

        public ICircleTrackMapper CreateCircleTrackMapper(IRcdModelFactory factory)
        {
            return new CircleTrack2630Mapper(factory);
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
            return new FieldExportStreamMapper(factory, new FieldPrescriptionLayerLayerMapper(factory));
        }
    }
}
