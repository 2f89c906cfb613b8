/*
 * Exports a framework AB line to the RCD model by letting the shared base mapper build the line
 * and then attaching a spatial projection built from the source line's projection data.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.Representation.RepresentationSystem;


namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public class ABLine2630Mapper : ABLineMapperBase
    {
        public ABLine2630Mapper(IRcdModelFactory factory) : base(factory)
        {
        }

        public ABLine2630Mapper(IRcdModelFactory factory, IPointMapper pointMapper, ITramLineAttributeMapper tramLineAttributeMapper, IEntityMapper entityMapper) : base(factory, pointMapper, tramLineAttributeMapper, entityMapper)
        {
        }

        protected override IABLine CreateABLine(ABLine cdfAbLine)
        {
            // The base mapper builds the line first, so the projection is added on top of whatever
            // it has already filled in.
            var abLine = base.CreateABLine(cdfAbLine);
            abLine.SpatialProjection = CreateSpatialProjection(cdfAbLine.SpatialProjection);
            return abLine;
        }

        private IABLineSpatialProjection CreateSpatialProjection(SpatialProjection spatialProjection)
        {
            // If the source projection or its elevation reference point is null, the elevation
            // falls back to zero metres.
            var elevationReferencePoint = spatialProjection?.ElevationReferencePoint ?? new VariableNumber(RepresentationInstanceList.vrElevation.DomainTag, "m", 0d);

            // A null projection passes a null type to the converter.
            var projectionType = ProjectionTypeConverter.Convert(spatialProjection?.ProjectionType);

            return Factory.CreateABLineSpatialProjection(elevationReferencePoint, projectionType);
        }
    }
}
