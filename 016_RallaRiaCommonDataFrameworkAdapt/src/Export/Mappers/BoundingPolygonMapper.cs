/*
 * Turns a RallaRia MBR into an ADAPT polygon or a one-polygon multipolygon, each passing null
 * through as null.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using MBR = RallaRia.CommonDataFramework.ObjectModel.Setup.MBR;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class BoundingPolygonMapper : IBoundingPolygonMapper
    {
        public Polygon Map(MBR mbr)
        {
            // Interior rings are set to an empty list, not left null.
            return mbr == null ? null : new Polygon
            {
                ExteriorRing = GenerateLinearRing(mbr),
                InteriorRings = new List<LinearRing>()
            };
        }

        public MultiPolygon MapMultiPolygon(MBR mbr)
        {
            return mbr == null ? null : new MultiPolygon
            {
                Polygons = new List<Polygon>
                {
                    Map(mbr)
                }
            };
        }

        /// <summary>
        /// Builds a closed ring of five points from the edges' SourceValue: NW, NE, SE, SW and NW
        /// again, so the first point repeats as the last. With west 10, east 11, north 50 and south
        /// 49 the ring is (10,50), (11,50), (11,49), (10,49), (10,50).
        /// </summary>
        private static LinearRing GenerateLinearRing(MBR mbr)
        {
            return new LinearRing
            {
                Points = new List<Point>
                {
                    new Point { X = mbr.West.SourceValue, Y = mbr.North.SourceValue }, 
                    new Point { X = mbr.East.SourceValue, Y = mbr.North.SourceValue },
                    new Point { X = mbr.East.SourceValue, Y = mbr.South.SourceValue },
                    new Point { X = mbr.West.SourceValue, Y = mbr.South.SourceValue },
                    new Point { X = mbr.West.SourceValue, Y = mbr.North.SourceValue}
                }
            };
        }
    }
}
