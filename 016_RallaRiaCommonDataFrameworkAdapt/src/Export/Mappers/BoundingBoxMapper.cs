/*
 * Converts a RallaRia MBR into an ADAPT bounding box whose edges are numeric representation values
 * in arc degrees. North and south become the latitude bounds MaxY and MinY, and east and west
 * become the longitude bounds MaxX and MinX.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    using ADM = AgGateway.ADAPT.ApplicationDataModel.Representations;
    using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;
    using AgGateway.ADAPT.Representation.UnitSystem;
    using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
    using AgGateway.ADAPT.Representation.RepresentationSystem;

    public class BoundingBoxMapper : IBoundingBoxMapper
    {
        /// <summary>
        /// Reads each edge as TargetValue and dereferences mbr directly, so a null mbr throws
        /// NullReferenceException rather than yielding null as the polygon mapper does.
        /// </summary>
        public BoundingBox Map(CDF.MBR mbr)
        {
            return new BoundingBox
            {
                MaxY = new ADM.NumericRepresentationValue(RepresentationInstanceList.vrLatitude.ToModelRepresentation(), new ADM.NumericValue(UnitSystemManager.GetUnitOfMeasure("arcdeg"), mbr.North.TargetValue)),
                MaxX = new ADM.NumericRepresentationValue(RepresentationInstanceList.vrLongitude.ToModelRepresentation(), new ADM.NumericValue(UnitSystemManager.GetUnitOfMeasure("arcdeg"), mbr.East.TargetValue)),
                MinY = new ADM.NumericRepresentationValue(RepresentationInstanceList.vrLatitude.ToModelRepresentation(), new ADM.NumericValue(UnitSystemManager.GetUnitOfMeasure("arcdeg"), mbr.South.TargetValue)),
                MinX = new ADM.NumericRepresentationValue(RepresentationInstanceList.vrLongitude.ToModelRepresentation(), new ADM.NumericValue(UnitSystemManager.GetUnitOfMeasure("arcdeg"), mbr.West.TargetValue)),
            };
        }
    }
}
