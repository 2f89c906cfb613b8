/*
 * Declares a factory that hands out the export mappers which turn framework object-model data into
 * RCD models. Every creation method takes an IRcdModelFactory, except the one for the curved-track
 * shape-layer mapper, so callers need that factory in hand first.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories
{
    public interface IMapperFactory
    {
        IABLineMapper CreateABLineMapper(IRcdModelFactory factory);
        IImplementSettingsMapper CreateImplementSettingsMapper(IRcdModelFactory factory);
        IImplementDefinitionMapper CreateImplementDefinitionMapper(IRcdModelFactory factory);
        /// <summary>
        /// This is the only creator here that needs no model factory argument.
        /// </summary>
        ICurvedTrackLineShapeLayerMapper CreateCurvedTrackShapeLayerMapper();
        ICircleTrackMapper CreateCircleTrackMapper(IRcdModelFactory factory);
        IObjectModelExporter CreateObjectModelExporter(IRcdModelFactory factory);
        IFieldExportStreamMapper CreateFieldExportStreamMapper(IRcdModelFactory factory);
    }
}
