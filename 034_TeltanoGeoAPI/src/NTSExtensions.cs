/*
 * Converts geometries both ways between NetTopologySuite and the project's own feature model
 * (Point, Line, Polygon and MultiPolygon features and Featuresets), along with small coordinate
 * helpers and two type-mapping switches. The NTS-bound path runs through To_NTS_Geometry, which
 * closes rings and clips inner rings against a slightly shrunk outer ring. The reverse path runs
 * through the Geometry overload of To_Teltano_Geometry. Feature and featureset wrappers add
 * attribute copying on top of both paths. Higher-level routines reuse these conversions: ToUTM
 * round-trips through the model, boundary grouping tests containment on NTS polygons, the
 * conecta_talhoes routines greedily merge plots into one growing union, and TriangulateBoundary
 * keeps the Delaunay triangles that lie inside a polygon. The members share no state, but the
 * merge routines consume the list they are given.
 */
using DotSpatial.Projections;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Algorithm.Locate;
using NetTopologySuite.Densify;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.GeometriesGraph;
using NetTopologySuite.Index.Bintree;
using NetTopologySuite.Operation.Buffer;
using NetTopologySuite.Operation.Distance;
using NetTopologySuite.Operation.Polygonize;
using NetTopologySuite.Operation.Union;
using NetTopologySuite.Planargraph;
using NetTopologySuite.Shape;
using NetTopologySuite.Simplify;
using NetTopologySuite.Triangulate;
using NetTopologySuite.Triangulate.Tri;
using System;
using System.Collections.Generic;
using System.Linq;
using static Teltano.FieldData.PointExtension;
using static Teltano.Utils.TeltanoMath;

namespace Teltano.GeoAPI
{
    /// <summary>
    /// Static extension methods only, with no fields; each call builds new objects, apart from the
    /// in-place list changes noted on the members that make them.
    /// </summary>
    public static class NTSExtensions
    {
        /**
         * 🔄 Converte uma lista de Coordinate em um Feature.
         * 
         * Se a lista for vazia ou nula, retorna null.
         * 
         * Dependendo do GeometryType, pode criar:
         * - Ponto (Point)
         * - Linha (Line)
         * - Polígono (Polygon)
         */
        public static Feature To_Teltano_Geometry(this List<Coordinate> LCoords, OgcGeometryType geoType)
        {
            // Stays null for every path that builds nothing, so the single return at the end
            // covers the early exit, the default case and a polygon with too few coordinates.
            Feature geo = null;

            // Null and empty lists return null before any geometry is built.
            if (LCoords == null || LCoords.Count == 0) { return geo; }

            // The requested type, not the shape of the coordinates, picks the geometry;
            // MultiPolygon and every other type reach the default case and return null.
            switch (geoType)
            {
                case OgcGeometryType.Point:

                    foreach (var item in LCoords)
                    {
                        geo = To_Teltano_Geometry(new NetTopologySuite.Geometries.Point(item));
                    }
                    break;
                case OgcGeometryType.LineString:
                    // Each coordinate becomes one vertex in list order, and the NTS line is handed
                    // to the Geometry overload below, which turns it into a Line feature.
                    geo = To_Teltano_Geometry(new LineString(LCoords.ToArray()));
                    break;
                case OgcGeometryType.Polygon:

                    // Fewer than three coordinates leaves geo null, so a two-point list requested
                    // as a Polygon returns null.
                    if (LCoords.Count >= 3)
                    {
                        var firstCoord = LCoords.FirstOrDefault();
                        var lastCoord = LCoords.LastOrDefault();
                        // Closure is tested on X and Y only, so two points that differ only in Z
                        // count as equal. The first coordinate is appended to the caller's own
                        // list, which therefore grows by one. For example, A,B,C becomes A,B,C,A,
                        // the four points a LinearRing needs.
                        if ((firstCoord.X != lastCoord.X) || (firstCoord.Y != lastCoord.Y))
                        {
                            LCoords.Add(firstCoord);
                        }

                        // The ring becomes a shell with no holes and then passes through the
                        // Geometry overload, which yields a Polygon feature.
                        geo = To_Teltano_Geometry(new NetTopologySuite.Geometries.Polygon(new LinearRing(LCoords.ToArray())));
                    }
                    break;
                default:
                    break;
            }
            return geo;
        }

        /**
        * 🔄 Converte uma lista de CoordinateZ em um Feature.
        * 
        * Se a lista for vazia ou nula, retorna null.
        * 
        * Dependendo do GeometryType, pode criar:
        * - Ponto (Point)
        * - Linha (Line)
        * - Polígono (Polygon)
        */
        public static Feature To_Teltano_Geometry(this List<CoordinateZ> LCoords, OgcGeometryType geoType)
        {
            // Same steps as the Coordinate overload, with CoordinateZ elements, so Z values travel
            // into the NTS geometry and decide the dimension there.
            Feature geo = null;

            if (LCoords == null || LCoords.Count == 0) { return geo; }

            switch (geoType)
            {
                case OgcGeometryType.Point:

                    foreach (var item in LCoords)
                    {
                        geo = To_Teltano_Geometry(new NetTopologySuite.Geometries.Point(item));
                    }
                    break;
                case OgcGeometryType.LineString:
                    geo = To_Teltano_Geometry(new LineString(LCoords.ToArray()));
                    break;
                case OgcGeometryType.Polygon:

                    // A polygon still needs at least three coordinates; otherwise the result is
                    // null.
                    if (LCoords.Count >= 3)
                    {
                        var firstCoord = LCoords.FirstOrDefault();
                        var lastCoord = LCoords.LastOrDefault();
                        // As in the Coordinate overload, the closing check ignores Z, and an open
                        // list is closed by appending to the caller's list in place.
                        if ((firstCoord.X != lastCoord.X) || (firstCoord.Y != lastCoord.Y))
                        {
                            LCoords.Add(firstCoord);
                        }

                        geo = To_Teltano_Geometry(new NetTopologySuite.Geometries.Polygon(new LinearRing(LCoords.ToArray())));
                    }
                    break;
                default:
                    break;
            }
            return geo;
        }

        /// <summary>
        /// Maps an NTS geometry to the model type chosen by its OGC type, copying vertices and,
        /// when the first vertex has a Z, their Z values.
        /// </summary>
        public static Feature To_Teltano_Geometry(this Geometry feature_NTS)
        {
            // A null geometry, or an empty one with no coordinates, returns null, so
            // Coordinates[0] is safe to read in every branch below.
            if (feature_NTS == null || feature_NTS.Coordinates == null || feature_NTS.Coordinates.Length == 0) { return null; }

            // GetGeoType maps only Point, LineString, Polygon and MultiPolygon; other OGC types
            // become Unspecified and reach the default branch, which returns null.
            GeometryType geoType = GetGeoType(feature_NTS.OgcGeometryType);

            switch (geoType)
            {
                case GeometryType.Point:
                    {
                        var point = new Point();
                        var feature_NTS_Converted = feature_NTS;
                        // Only the first coordinate is read. Calling is2D on its Z picks between
                        // the two-argument and three-argument point constructors.
                        if (feature_NTS_Converted.Coordinates[0].Z.is2D())
                        {
                            point.point = new Teltano.FieldData.Point(feature_NTS_Converted.Coordinates[0].X, feature_NTS_Converted.Coordinates[0].Y);
                        }
                        else
                        {
                            point.point = new Teltano.FieldData.Point(feature_NTS_Converted.Coordinates[0].X, feature_NTS_Converted.Coordinates[0].Y, feature_NTS_Converted.Coordinates[0].Z);
                        }

                        return point;

                    }
                case GeometryType.Line:
                    {
                        var line = new Line();
                        // The cast holds because GetGeoType returns Line only for
                        // OgcGeometryType.LineString.
                        var feature_NTS_Converted = feature_NTS as LineString;
                        // The dimension is decided once, from the first vertex, and applied to
                        // every vertex of the line.
                        bool is2D = feature_NTS_Converted.Coordinates[0].Z.is2D();
                        foreach (Coordinate coord in feature_NTS_Converted.Coordinates)
                        {
                            if (is2D)
                            {
                                line.Points.Add(new Teltano.FieldData.Point(coord.X, coord.Y));
                            }
                            else
                            {
                                line.Points.Add(new Teltano.FieldData.Point(coord.X, coord.Y, coord.Z));
                            }
                        }
                        return line;
                    }
                case GeometryType.Polygon:
                    {
                        var polygon = new Polygon();
                        var feature_NTS_Converted = feature_NTS;
                        bool is2D = feature_NTS_Converted.Coordinates[0].Z.is2D();
                        // On a plain Polygon, GetGeometryN(0) returns the polygon itself, so
                        // geomPol is the input geometry.
                        NetTopologySuite.Geometries.Polygon geomPol = feature_NTS_Converted.GetGeometryN(0) as NetTopologySuite.Geometries.Polygon;
                        // NTS rings are closed, so OuterRing receives the repeated closing point
                        // as its last entry.
                        foreach (Coordinate coord in geomPol.ExteriorRing.Coordinates)
                        {
                            if (is2D)
                            {
                                polygon.OuterRing.Add(new Teltano.FieldData.Point(coord.X, coord.Y));
                            }
                            else
                            {
                                polygon.OuterRing.Add(new Teltano.FieldData.Point(coord.X, coord.Y, coord.Z));
                            }
                        }

                        // Each NTS hole becomes one Ring, appended to InnerRings in hole order,
                        // with the same dimension choice as the shell.
                        foreach (LinearRing hole in geomPol.Holes)
                        {
                            var ring = new Ring();
                            foreach (Coordinate coord in hole.Coordinates)
                            {
                                if (is2D)
                                {
                                    ring.Points.Add(new Teltano.FieldData.Point(coord.X, coord.Y));
                                }
                                else
                                {
                                    ring.Points.Add(new Teltano.FieldData.Point(coord.X, coord.Y, coord.Z));
                                }
                            }
                            polygon.InnerRings.Add(ring);
                        }

                        return polygon;
                    }
                case GeometryType.MultiPolygon:
                    {
                        var multiPolygon = new MultiPolygon();
                        var feature_NTS_Converted = feature_NTS;
                        // The dimension for every member polygon comes from the first coordinate
                        // of the whole multipolygon.
                        bool is2D = feature_NTS_Converted.Coordinates[0].Z.is2D();
                        // Each member polygon is converted exactly as in the Polygon case and
                        // added to Polygons in index order.
                        for (int i = 0; i < feature_NTS_Converted.NumGeometries; i++)
                        {
                            var polygon = new Polygon();
                            NetTopologySuite.Geometries.Polygon geomPol = feature_NTS_Converted.GetGeometryN(i) as NetTopologySuite.Geometries.Polygon;
                            foreach (Coordinate coord in geomPol.ExteriorRing.Coordinates)
                            {
                                if (is2D)
                                {
                                    polygon.OuterRing.Add(new Teltano.FieldData.Point(coord.X, coord.Y));
                                }
                                else
                                {
                                    polygon.OuterRing.Add(new Teltano.FieldData.Point(coord.X, coord.Y, coord.Z));
                                }
                            }

                            foreach (LinearRing hole in geomPol.Holes)
                            {
                                var ring = new Ring();
                                foreach (Coordinate coord in hole.Coordinates)
                                {
                                    if (is2D)
                                    {
                                        ring.Points.Add(new Teltano.FieldData.Point(coord.X, coord.Y));
                                    }
                                    else
                                    {
                                        ring.Points.Add(new Teltano.FieldData.Point(coord.X, coord.Y, coord.Z));
                                    }
                                }
                                polygon.InnerRings.Add(ring);
                            }

                            multiPolygon.Polygons.Add(polygon);
                        }

                        return multiPolygon;
                    }
                default:
                    return null;
            }

        }


        /// <summary>
        /// Converts the geometry first and copies attributes only when that succeeds, so a feature
        /// with an unsupported geometry gives null and its attributes are lost.
        /// </summary>
        public static Feature To_Teltano_Feature(this NetTopologySuite.Features.Feature feature_NTS)
        {
            if (feature_NTS == null) { return null; }
            // Any exception thrown while converting or copying is caught here, and the result is
            // null rather than a partly filled feature.
            try
            {
                var teltanoGeometry = To_Teltano_Geometry(feature_NTS.Geometry);
                if (teltanoGeometry == null) { return null; }
                // A feature with no attributes table gets empty arrays, so the loop below runs
                // zero times.
                string[] attributesNames = feature_NTS.Attributes?.GetNames() ?? new string[0];
                object[] attributesValues = feature_NTS.Attributes?.GetValues() ?? new object[0];
                // Names and values are paired by the same index i.
                for (int i = 0; i < attributesNames.Length; i++)
                {
                    // A null attribute value is kept as null.
                    if (attributesValues[i] == null || attributesValues[i].GetType() != typeof(DBNull))
                    {
                        teltanoGeometry.Attributes.Add(new Attribute(attributesNames[i], attributesValues[i]));
                    }
                    else
                    {
                        teltanoGeometry.Attributes.Add(new Attribute(attributesNames[i], attributesValues[i].GetType()));
                    }
                }

                return teltanoGeometry;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// A null or empty list returns null, not an empty Featureset.
        /// </summary>
        public static Featureset To_Teltano_Featureset(this List<NetTopologySuite.Features.Feature> fsl)
        {
            if (fsl == null || fsl.Count == 0) { return null; }
            // The set's geometry type comes from the first feature alone, so the first feature
            // needs a non-null Geometry. This call runs outside the per-feature try.
            var fs = new Featureset(GetGeoType(fsl[0].Geometry.OgcGeometryType));

            foreach (var feat in fsl)
            {
                try
                {
                    // To_Teltano_Feature returns null on its own failures, and that null is still
                    // passed to AddFeature. Only an exception thrown by AddFeature itself is
                    // swallowed here.
                    fs.AddFeature(feat.To_Teltano_Feature());
                }
                catch
                {
                }
            }
            return fs;
        }

        /// <summary>
        /// Builds the NTS geometry for a model feature by switching on its GeometryType. Rings are
        /// closed on X and Y, and polygons with inner rings have those rings clipped to the outer
        /// ring before the polygon is assembled.
        /// </summary>
        public static Geometry To_NTS_Geometry(this Feature feature_Teltano)
        {

            if (feature_Teltano == null) { return null; }
            // Any exception in the branches below is swallowed and gives null. A GeometryType with
            // no case falls out of the switch to the final return null.
            try
            {
                switch (feature_Teltano.GeometryType)
                {
                    case GeometryType.Point:
                        {
                            var feature_Teltano_Converted = feature_Teltano as Point;

                            // A point's own Z decides between a plain Coordinate and a CoordinateZ
                            // built by the helpers below.
                            var is2D = feature_Teltano_Converted.point.Z.is2D();
                            var coord = new Coordinate();
                            if (is2D)
                                coord = feature_Teltano_Converted.point.ToCoordinate_NTS();
                            else
                                coord = feature_Teltano_Converted.point.ToCoordinateZ_NTS();

                            return new NetTopologySuite.Geometries.Point(coord);
                        }
                    case GeometryType.Line:
                        {
                            var feature_Teltano_Converted = feature_Teltano as Line;

                            // The 2D or 3D choice follows the first point only. A later point with
                            // no Z is written as 2D.
                            bool is2D = feature_Teltano_Converted.Points[0].Z.is2D();

                            // Coordinates are collected in point order and turned into an array
                            // for the LineString constructor.
                            var convertedList = new CoordinateList();
                            foreach (var point in feature_Teltano_Converted.Points)
                            {
                                if (is2D || point.Z == null)
                                {
                                    convertedList.Add(new Coordinate(point.X, point.Y));
                                }
                                else
                                {
                                    convertedList.Add(new CoordinateZ(point.X, point.Y, point.Z.Value));
                                }
                            }
                            return new LineString(convertedList.ToArray());
                        }
                    case GeometryType.Polygon:
                        {
                            var feature_Teltano_Converted = feature_Teltano as Polygon;
                            // The dimension comes from the first outer-ring point. A later point
                            // with a null Z is written without Z, as in the Line case.
                            bool is2D = feature_Teltano_Converted.OuterRing[0].Z.is2D();
                            var convertedList = new CoordinateList();

                            //montagem lista de coordenadas para o polygon externo do geoAPI
                            foreach (var p in feature_Teltano_Converted.OuterRing)
                            {
                                if (is2D || p.Z == null)
                                {
                                    convertedList.Add(new Coordinate(p.X, p.Y));
                                }
                                else
                                {
                                    convertedList.Add(new CoordinateZ(p.X, p.Y, p.Z.Value));
                                }
                            }

                            //garantia da existencia do ponto inicial como ponto final na lista de coordenadas do polygon externo do geoAPI
                            if ((convertedList.LastOrDefault().X != convertedList.FirstOrDefault().X) || (convertedList.LastOrDefault().Y != convertedList.FirstOrDefault().Y))
                            {
                                // The closing check compares X and Y only, so a ring whose ends
                                // differ only in Z is left as it is.
                                convertedList.Add(convertedList[0]);
                            }

                            //criação do polygon externo
                            var outerRing = new LinearRing(convertedList.ToArray());

                            //contagem de inner rings para criação de outro polygon externo com uma casa a menos de precisão, que será utilizado como extent dos inneres rings.
                            int innerRingsQuantity = feature_Teltano_Converted.InnerRings.Count;

                            //montagem dos polygons internos do geoAPI
                            var innerRings = new List<LinearRing>();
                            // With no inner rings, the buffer and clipping steps are skipped and
                            // the polygon is built from the outer ring alone.
                            if (innerRingsQuantity >= 1)
                            {
                                //criação do segundo polygon externo
                                var simplificarOuterRing = outerRing;
                                // A single-sided buffer produces a thin band along one side of the
                                // ring. Flat caps, mitre joins and one segment per quadrant keep
                                // rounding vertices out of that band.
                                var bufferParametersSimplification = new BufferParameters();
                                bufferParametersSimplification.EndCapStyle = EndCapStyle.Flat;
                                bufferParametersSimplification.JoinStyle = JoinStyle.Mitre;
                                bufferParametersSimplification.QuadrantSegments = 1;
                                bufferParametersSimplification.SimplifyFactor = 1;
                                bufferParametersSimplification.IsSingleSided = true;

                                // The sign follows ring orientation: +1e-7 for a counter-clockwise
                                // ring, -1e-7 for a clockwise one. A positive single-sided
                                // distance buffers on the left, and the interior of a CCW ring
                                // lies on its left, so in both cases the band falls on the
                                // interior side.
                                double distanceSimplification = .0000001;
                                if (!simplificarOuterRing.IsCCW)
                                {
                                    distanceSimplification = -.0000001;
                                }

                                // The distance is in the ring's own coordinate units, so the same
                                // 1e-7 applies whether the coordinates are degrees or metres.
                                var bufferSimp = outerRing.Buffer(distanceSimplification, bufferParametersSimplification);
                                if (bufferSimp is NetTopologySuite.Geometries.Polygon bufferPolygon && bufferPolygon.NumInteriorRings > 0)
                                {
                                    // The result's first hole is kept as the clip ring for the
                                    // inner rings. The exterior of the buffer result is not used.
                                    // When the buffer yields no polygon with a hole, the outer
                                    // ring itself stays the clip ring.
                                    simplificarOuterRing = bufferPolygon.Holes[0];
                                }

                                // Each inner ring is converted, closed and tested against the clip
                                // polygon. A ring fully inside is kept unchanged, a ring partly
                                // inside is replaced by the coordinates of its intersection, and a
                                // disjoint ring is dropped.
                                for (int j = 0; j < innerRingsQuantity; j++)
                                {
                                    var inRing = feature_Teltano_Converted.InnerRings[j];
                                    var convertedListInRing = new CoordinateList();

                                    //montagem lista de coordenadas para os inners rings do geoAPI
                                    foreach (var p in inRing.Points)
                                    {
                                        if (is2D)
                                        {
                                            convertedListInRing.Add(new Coordinate(p.X, p.Y));
                                        }
                                        else
                                        {
                                            convertedListInRing.Add(new CoordinateZ(p.X, p.Y, feature_Teltano_Converted.OuterRing[0].Z.Value));
                                        }
                                    }

                                    //garantia da existencia do ponto inicial como ponto final na lista de coordenadas dos inner rings do geoAPI
                                    if ((convertedListInRing.LastOrDefault().X != convertedListInRing.FirstOrDefault().X) || (convertedListInRing.LastOrDefault().Y != convertedListInRing.FirstOrDefault().Y))
                                    {
                                        convertedListInRing.Add(convertedListInRing[0]);
                                    }

                                    //criação do inner rings
                                    var innerRingOri = new LinearRing(convertedListInRing.ToArray());
                                    // Wrapping the ring in a polygon makes the predicates below
                                    // compare areas rather than lines.
                                    var polygonInnerRing = new NetTopologySuite.Geometries.Polygon(innerRingOri);

                                    //criação dos polygons dentro de uma estrutura

                                    var polExt = new NetTopologySuite.Geometries.Polygon(simplificarOuterRing);

                                    //verificação se os innes rings pertencem ao polygon externto, caso contrario a partir do recorte, será gerado um novo linear ring, caso esse seja linear ring 
                                    //será obtido através de coordenadas
                                    if (!polExt.Disjoint(polygonInnerRing))
                                    {
                                        // Contains requires the hole to lie entirely within the
                                        // clip polygon. A hole that crosses the shrunk boundary
                                        // fails this test and goes to the intersection branch.
                                        if (polExt.Contains(polygonInnerRing))
                                        {
                                            innerRings.Add(innerRingOri);
                                        }
                                        else if (polExt.Intersects(polygonInnerRing) || polExt.Overlaps(polygonInnerRing))
                                        {
                                            // The intersection's coordinates are taken as one flat
                                            // list. If the intersection has several parts, their
                                            // coordinates are joined into a single ring, which is
                                            // then closed by copying the first point.
                                            var coordsPolInn = polExt.Intersection(polygonInnerRing).Coordinates.ToList();
                                            if ((coordsPolInn.LastOrDefault().X != coordsPolInn.FirstOrDefault().X) || (coordsPolInn.LastOrDefault().Y != coordsPolInn.FirstOrDefault().Y))
                                            {
                                                coordsPolInn.Add(coordsPolInn[0]);
                                            }

                                            innerRings.Add(new LinearRing(coordsPolInn.ToArray()));
                                        }
                                    }
                                }
                            }

                            // Dropped holes are simply absent. The shell is always the unshrunk
                            // outer ring; the shrunk ring serves only for clipping.
                            return new NetTopologySuite.Geometries.Polygon(outerRing, innerRings.ToArray());
                        }
                    case GeometryType.MultiPolygon:
                        {
                            // Each member polygon goes through the same steps as the Polygon case.
                            // The difference is that a hole not fully inside the shrunk ring is
                            // first intersected with the original outer ring.
                            var feature_Teltano_Converted = feature_Teltano as MultiPolygon;

                            //verificar a quantidade de polygons externos 
                            //criar uma lista de polygons do geoAPI
                            var is2D = feature_Teltano_Converted.Polygons[0].OuterRing[0].Z.is2D();
                            // Member polygons are collected here in input order and become the
                            // parts of the NTS multipolygon.
                            var listPolsGeoAPI = new List<NetTopologySuite.Geometries.Polygon>();
                            foreach (var polygon in feature_Teltano_Converted.Polygons)
                            {
                                var convertedList = new CoordinateList();

                                //recuperando o primeiro anel do polygon do TelriBex, que é anel externo e convertendo para anel externo do geoAPI
                                foreach (var p in polygon.OuterRing)
                                {
                                    if (is2D || p.Z == null)
                                    {
                                        convertedList.Add(new Coordinate(p.X, p.Y));
                                    }
                                    else
                                    {
                                        convertedList.Add(new CoordinateZ(p.X, p.Y, p.Z.Value));
                                    }
                                }

                                //garantia da existencia do ponto inicial como ponto final na lista de coordenadas do polygon externo do geoAPI
                                if ((convertedList.LastOrDefault().X != convertedList.FirstOrDefault().X) ||
                                    (convertedList.LastOrDefault().Y != convertedList.FirstOrDefault().Y))
                                {
                                    convertedList.Add(convertedList[0]);
                                }
                                //criação do polygon externo do GeoAPI
                                var outerRing = new LinearRing(convertedList.ToArray());

                                //contagem de inner rings para criação de outro polygon externo que será utilizado para recortar os inners rings
                                int innerRingsQuantity = polygon.InnerRings.Count;

                                //montagem dos polygons internos do geoAPI
                                var innerRings = new List<LinearRing>();
                                if (innerRingsQuantity >= 1)
                                {
                                    //criação do outer ring simplificado a partir de um buffer baixo, para utilização nos innner rings, que a area dos mesmos será um pouco menor que a do outer ring.
                                    var simplificarOuterRing = outerRing;
                                    var bufferParametersSimplification = new BufferParameters();
                                    bufferParametersSimplification.EndCapStyle = EndCapStyle.Flat;
                                    bufferParametersSimplification.JoinStyle = JoinStyle.Mitre;
                                    bufferParametersSimplification.QuadrantSegments = 1;
                                    bufferParametersSimplification.SimplifyFactor = 1;
                                    bufferParametersSimplification.IsSingleSided = true;

                                    // The orientation rule for the buffer sign is the same as in
                                    // the Polygon case, applied separately to each member's outer
                                    // ring.
                                    double distanceSimplification = .0000001;
                                    if (!simplificarOuterRing.IsCCW)
                                    {
                                        distanceSimplification = -.0000001;
                                    }

                                    var buffer = outerRing.Buffer(distanceSimplification, bufferParametersSimplification);
                                    if (buffer is NetTopologySuite.Geometries.Polygon bufferPolygon && bufferPolygon.NumInteriorRings > 0)
                                    {
                                        simplificarOuterRing = bufferPolygon.Holes[0];
                                    }

                                    // Each hole ends in one of three ways: kept unchanged,
                                    // replaced by an intersection ring, or dropped when disjoint
                                    // or when neither intersection branch adds a ring.
                                    for (int j = 0; j < innerRingsQuantity; j++)
                                    {
                                        var inRing = polygon.InnerRings[j];
                                        var convertedListInRing = new CoordinateList();

                                        //montagem lista de coordenadas para os inners rings do geoAPI
                                        foreach (var p in inRing.Points)
                                        {
                                            // Unlike the Polygon case, a null Z on an inner-ring
                                            // point is checked here and written without Z.
                                            if (is2D || p.Z == null)
                                            {
                                                convertedListInRing.Add(new Coordinate(p.X, p.Y));
                                            }
                                            else
                                            {
                                                convertedListInRing.Add(new CoordinateZ(p.X, p.Y, polygon.OuterRing[0].Z.Value));
                                            }
                                        }

                                        //garantia da existencia do ponto inicial como ponto final na lista de coordenadas dos inner rings do geoAPI
                                        if ((convertedListInRing.LastOrDefault().X != convertedListInRing.FirstOrDefault().X) || (convertedListInRing.LastOrDefault().Y != convertedListInRing.FirstOrDefault().Y))
                                        {
                                            convertedListInRing.Add(convertedListInRing[0]);
                                        }

                                        //criação do inner rings a partir da lista de coordenadas
                                        var innerRingOri = new LinearRing(convertedListInRing.ToArray());
                                        //criação do polygon a partir do inner ring para utilização em "ops" espaciais
                                        var polygonInnerRing = new NetTopologySuite.Geometries.Polygon(innerRingOri);

                                        //estrutura auxiliar para realização de "ops" espaciais
                                        var polExt = new NetTopologySuite.Geometries.Polygon(simplificarOuterRing);

                                        //verificação se os innes rings pertencem ao polygon externto, caso contrario a partir do recorte, será gerado um novo linear ring, caso esse seja linear ring 
                                        //será obtido através de coordenadas
                                        if (!polExt.Disjoint(polygonInnerRing))
                                        {
                                            if (polExt.Contains(polygonInnerRing))
                                            {
                                                innerRings.Add(innerRingOri);
                                            }
                                            else
                                            {
                                                // outerRing is a LinearRing, so this intersection is
                                                // taken against the ring as a line, not against the
                                                // enclosed area.
                                                if (outerRing.Intersects(polygonInnerRing) || outerRing.Overlaps(polygonInnerRing))
                                                {
                                                    var intersectionOuter = outerRing.Intersection(polygonInnerRing);
                                                    // Only a Polygon-type result is used here. Any other
                                                    // result falls through to clipping against the
                                                    // shrunk ring below.
                                                    if (intersectionOuter != null && intersectionOuter.OgcGeometryType == OgcGeometryType.Polygon)
                                                    {
                                                        var coordsOuter = intersectionOuter.Coordinates.ToList();
                                                        if ((coordsOuter.LastOrDefault().X != coordsOuter.FirstOrDefault().X) || (coordsOuter.LastOrDefault().Y != coordsOuter.FirstOrDefault().Y))
                                                        {
                                                            coordsOuter.Add(coordsOuter[0]);
                                                        }

                                                        innerRings.Add(new LinearRing(coordsOuter.ToArray()));
                                                        // continue skips the shrunk-ring clip, so each hole
                                                        // adds at most one ring.
                                                        continue;
                                                    }
                                                }

                                                // This is the fallback, with the same clipping as
                                                // the Polygon case.
                                                if (polExt.Intersects(polygonInnerRing) || polExt.Overlaps(polygonInnerRing))
                                                {
                                                    var coordsSimp = polExt.Intersection(polygonInnerRing).Coordinates.ToList();
                                                    if ((coordsSimp.LastOrDefault().X != coordsSimp.FirstOrDefault().X) || (coordsSimp.LastOrDefault().Y != coordsSimp.FirstOrDefault().Y))
                                                    {
                                                        coordsSimp.Add(coordsSimp[0]);
                                                    }

                                                    innerRings.Add(new LinearRing(coordsSimp.ToArray()));
                                                }
                                            }
                                        }
                                    }
                                }

                                //criação dos polygons dentro de uma estrutura
                                var polygonGeoAPI = new NetTopologySuite.Geometries.Polygon(outerRing, innerRings.ToArray());

                                listPolsGeoAPI.Add(polygonGeoAPI);
                            }

                            return new NetTopologySuite.Geometries.MultiPolygon(listPolsGeoAPI.ToArray());
                        }
                }
            }
            catch (Exception ex)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Converts the geometry first. When that gives null, the feature is null, so attributes
        /// are never attached to a feature without a geometry.
        /// </summary>
        public static NetTopologySuite.Features.Feature To_NTS_Feature(this Feature feature_Teltano)
        {
            if (feature_Teltano == null) { return null; }
            try
            {
                var NTSGeometry = feature_Teltano.To_NTS_Geometry();
                if (NTSGeometry == null) { return null; }

                var attributes = new AttributesTable();

                foreach (var attrib in feature_Teltano.Attributes)
                {
                    // If Add throws, for example on a repeated name, the catch below turns the
                    // whole feature into null.
                    attributes.Add(attrib.Name, attrib.Value);
                }

                NetTopologySuite.Features.Feature NTSFeature = null;
                // A feature without attributes is created with the parameterless constructor and
                // receives its geometry afterwards; otherwise the geometry and attribute table are
                // passed together.
                if (attributes.Count > 0)
                {
                    NTSFeature = new NetTopologySuite.Features.Feature(NTSGeometry, attributes);
                }
                else
                {
                    NTSFeature = new NetTopologySuite.Features.Feature();
                    NTSFeature.Geometry = NTSGeometry;
                }

                return NTSFeature;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Null input gives an empty list, not null.
        /// </summary>
        public static List<NetTopologySuite.Features.Feature> To_NTS_Featureset(this Featureset featureset_Teltano)
        {
            var featuresetNTS = new List<NetTopologySuite.Features.Feature>();
            if (featureset_Teltano == null) { return featuresetNTS; }
            // Features that fail conversion are still added, as null entries, so the output
            // matches the input in count and index order.
            for (int i = 0; i < featureset_Teltano.Features.Count; i++)
            {
                Feature featTeltano = featureset_Teltano.GetFeature(i);

                var convertedFeat = featTeltano.To_NTS_Feature();

                featuresetNTS.Add(convertedFeat);
            }

            return featuresetNTS;
        }

        #region Extensions

        #region To Teltano Point

        /// <summary>
        /// Convert a NTS Coordinate to a Teltano Point
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static FieldData.Point ToTeltanoPoint(this Coordinate coord)
        {
            // Any Z on the coordinate is not copied.
            return new Teltano.FieldData.Point(coord.X, coord.Y);
        }
        /// <summary>
        /// Convert a NTS CoordinateZ to a Teltano Point
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static FieldData.Point ToTeltanoPoint(this CoordinateZ coord)
        {
            // A Z that is2D treats as absent becomes 0, so the result always carries a Z value.
            if (coord.Z.is2D())
                return new Teltano.FieldData.Point(coord.X, coord.Y, 0);
            else
                return new Teltano.FieldData.Point(coord.X, coord.Y, coord.Z);
        }

        /// <summary>
        /// Convert any List of Coordinate to a List of Teltano Point
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static List<FieldData.Point> ToTeltanoPoint(this List<Coordinate> coords)
        {
            // Output keeps input order and length. For each element, the Coordinate overload is
            // chosen, so Z is not copied.
            var result = new List<FieldData.Point>();
            foreach (var coord in coords)
            {
                result.Add(coord.ToTeltanoPoint());
            }
            return result;
        }
        /// <summary>
        /// Convert any List of CoordinateZ to a List of Teltano Point
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static List<FieldData.Point> ToTeltanoPoint(this List<CoordinateZ> coords)
        {
            // With CoordinateZ elements, the CoordinateZ overload is chosen, so a missing Z
            // becomes 0 instead of being left out.
            var result = new List<FieldData.Point>();
            foreach (var coord in coords)
            {
                result.Add(coord.ToTeltanoPoint());
            }
            return result;
        }

        /// <summary>
        /// Convert any array of Coordinate to List of Teltano Point
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static List<FieldData.Point> ToTeltanoPoint(this Coordinate[] coords)
        {
            // The overload depends on the array's static type, not on the runtime elements. A
            // Coordinate[] holding CoordinateZ values, such as Geometry.Coordinates, still goes
            // through the Coordinate overload and loses Z.
            var result = new List<FieldData.Point>();
            foreach (var coord in coords)
            {
                result.Add(coord.ToTeltanoPoint());
            }
            return result;
        }
        /// <summary>
        /// Convert any array of CoordinateZ to List of Teltano Point
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static List<FieldData.Point> ToTeltanoPoint(this CoordinateZ[] coords)
        {
            // Each element goes through the CoordinateZ overload, so every resulting point has a
            // Z, 0 when absent.
            var result = new List<FieldData.Point>();
            foreach (var coord in coords)
            {
                result.Add(coord.ToTeltanoPoint());
            }
            return result;
        }

        #endregion

        #region To Coordinate NTS

        /// <summary>
        /// Convert a Teltano Point to a NTS Coordinate
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static Coordinate ToCoordinate_NTS(this FieldData.Point coord)
        {
            // The point's Z is not copied.
            return new Coordinate(coord.X, coord.Y);
        }
        /// <summary>
        /// Convert a Teltano Point to a NTS CoordinateZ
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static CoordinateZ ToCoordinateZ_NTS(this FieldData.Point coord)
        {
            // A Z that is2D treats as absent becomes 0. This is the helper that To_NTS_Geometry
            // uses for 3D points.
            if (coord.Z.is2D())
                return new CoordinateZ(coord.X, coord.Y, 0);
            else
                return new CoordinateZ(coord.X, coord.Y, coord.Z.Value);
        }

        /// <summary>
        /// Convert a List of Teltano Point to a List of NTS Coordinate
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static List<Coordinate> ToCoordinateList_NTS(this List<FieldData.Point> coords)
        {
            // Output keeps input order and length; every coordinate is 2D.
            var result = new List<Coordinate>();
            foreach (var coord in coords)
            {
                result.Add(coord.ToCoordinate_NTS());
            }
            return result;
        }
        /// <summary>
        /// Convert a List of Teltano Point to a List of NTS CoordinateZ
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static List<CoordinateZ> ToCoordinateListZ_NTS(this List<FieldData.Point> coords)
        {
            // Every coordinate in the output carries a Z, 0 where the point has none.
            var result = new List<CoordinateZ>();
            foreach (var coord in coords)
            {
                result.Add(coord.ToCoordinateZ_NTS());
            }
            return result;
        }

        /// <summary>
        /// Convert any List of double to a NTS Coordinate
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static Coordinate ToCoordinate_NTS(this List<double> coord)
        {
            // A list with fewer than two numbers gives null. Numbers past the first two are
            // ignored, so [10, 20, 5] gives (10, 20).
            if (coord.Count < 2)
                return null;
            return new Coordinate(coord[0], coord[1]);
        }
        /// <summary>
        /// Convert any List of double to a NTS CoordinateZ
        /// </summary>
        /// <param name="coord"></param>
        /// <returns></returns>
        public static CoordinateZ ToCoordinateZ_NTS(this List<double> coord)
        {
            if (coord.Count < 2)
                return null;
            // Two numbers, or a third number that is2D treats as absent, give Z = 0. For example,
            // [10, 20] gives (10, 20, 0) and [10, 20, 5] gives (10, 20, 5).
            if (coord.Count < 3 || coord[2].is2D())
                return new CoordinateZ(coord[0], coord[1], 0);
            else
                return new CoordinateZ(coord[0], coord[1], coord[2]);
        }

        /// <summary>
        /// Convert any list of List of double to a list of Coordinate NTS
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static List<Coordinate> ToCoordinateList_NTS(this List<List<double>> coords)
        {
            // An inner list that is too short produces a null entry in the result rather than
            // being skipped.
            var result = new List<Coordinate>();
            foreach (var coord in coords)
            {
                result.Add(coord.ToCoordinate_NTS());
            }
            return result;
        }
        /// <summary>
        /// Convert any list of List of double to a list of CoordinateZ NTS
        /// </summary>
        /// <param name="coords"></param>
        /// <returns></returns>
        public static List<CoordinateZ> ToCoordinateListZ_NTS(this List<List<double>> coords)
        {
            // As with the 2D version, a short inner list yields a null entry, and the output index
            // matches the input index.
            var result = new List<CoordinateZ>();
            foreach (var coord in coords)
            {
                result.Add(coord.ToCoordinateZ_NTS());
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Get the correspondent GeometryType to the GeoAPI type
        /// </summary>
        /// <param name="geometryType"></param>
        /// <returns></returns>
        public static GeometryType GetGeoType(this OgcGeometryType geometryType)
        {
            // Any OGC type other than the four listed, such as MultiLineString or
            // GeometryCollection, gives Unspecified.
            var result = GeometryType.Unspecified;
            switch (geometryType)
            {
                case OgcGeometryType.Point:
                    result = GeometryType.Point;
                    break;
                case OgcGeometryType.LineString:
                    result = GeometryType.Line;
                    break;
                case OgcGeometryType.Polygon:
                    result = GeometryType.Polygon;
                    break;
                case OgcGeometryType.MultiPolygon:
                    result = GeometryType.MultiPolygon;
                    break;
            }

            return result;
        }


        /// <summary>
        /// Get the correspondent GeoAPI type to the GeometryType
        /// </summary>
        /// <param name="geometryType"></param>
        /// <returns></returns>
        public static OgcGeometryType GetGeoType(this GeometryType geometryType)
        {
            // The result starts as Point, so Unspecified and every other unlisted value map to
            // OgcGeometryType.Point.
            var result = OgcGeometryType.Point;
            switch (geometryType)
            {
                case GeometryType.Point:
                    result = OgcGeometryType.Point;
                    break;
                case GeometryType.Line:
                    result = OgcGeometryType.LineString;
                    break;
                case GeometryType.Polygon:
                    result = OgcGeometryType.Polygon;
                    break;
                case GeometryType.MultiPolygon:
                    result = OgcGeometryType.MultiPolygon;
                    break;
            }

            return result;
        }

        public static Geometry ToUTM(this Geometry feature_NTS)
        {
            if (feature_NTS == null) { return null; }
            // Round-trips through the model: converts to it, calls the model's ToUTM, then
            // converts back. A geometry type the model cannot hold gives null at the first step,
            // and that null is passed on to ToUTM.
            return feature_NTS.To_Teltano_Geometry().ToUTM().To_NTS_Geometry();
        }


        /// <summary>
        /// Group External Boundaries with its Internal Boundaries and Headlands correspondent IDS
        /// between Boundaries and Headlands, tha must have Internal Boundaries inside External Boundaries
        /// and External Headlands containing Internal Boundaries or External Headlands disjoint from Boundaries
        /// </summary>
        /// <param name="ExtBoundaries"></param>
        /// <param name="ExtHeadlands"></param>
        /// <param name="IntBoundaries"></param>
        /// <param name="IntHeadlands"></param>
        /// <returns> List<List<int?>>: ID_Ext_Bounary = [Headland 1, Headland 2,...], [Int_Bounary 1, HeadlandBound 1, HeadlandBound 2,...], [Int_Bounary 2, ...],...</returns>
        public static (List<List<int?>> BoundariesIdsGroupedWithHeadlands, List<int> TotalInt) GroupExternalBoundariesWithInternalAndHeadlands(this List<FieldData.Boundary> ExtBoundaries,
            List<FieldData.Headland> ExtHeadlands, List<FieldData.Boundary> IntBoundaries, List<FieldData.Headland> IntHeadlands)
        {
            // Holds one group per external boundary, in boundary order. Each group is a flat list
            // of indices into the four input lists, with null as a placeholder.
            var Gr_Ext_Head_Int_Head = new List<List<int?>>();
            // One count per external boundary: the number of external headlands it contains, or 0.
            var TotalInt = new List<int>();

            for (int pol_esta = 0; pol_esta < ExtBoundaries.Count; pol_esta++)
            {
                var poli_estagio = ExtBoundaries[pol_esta];

                // Only the boundary's points, after ToUtm, form the outer ring, so every
                // containment test runs in the same projected coordinates and ignores any inner
                // rings.
                var geomPoliEstagio = new Polygon() { OuterRing = poli_estagio.Points.ToUtm() }.To_NTS_Geometry();

                // Position 0 of each group is the boundary's own index; the indices of contained
                // headlands follow.
                var list_poli_Ids = new List<int?>() { pol_esta };

                for (int head_ext_est = 0; head_ext_est < ExtHeadlands.Count; head_ext_est++)
                {
                    var headland_est = ExtHeadlands[head_ext_est];

                    Geometry geomPolyHeadEstagio = new Polygon() { OuterRing = headland_est.Points.ToUtm() }.To_NTS_Geometry();

                    // A headland is listed only when the boundary fully contains it. The Disjoint
                    // test just avoids the costlier Contains for pieces that are far apart.
                    if (!geomPoliEstagio.Disjoint(geomPolyHeadEstagio))
                        if (geomPoliEstagio.Contains(geomPolyHeadEstagio))
                            list_poli_Ids.Add(head_ext_est);
                }

                // A boundary with no contained headland gets a null placeholder at position 1, so
                // every group has at least two entries. Boundary 2 with no headlands gives [2,
                // null] and TotalInt 0; with headlands 0 and 3 it gives [2, 0, 3] and TotalInt 2.
                if(list_poli_Ids.Count == 1)
                {
                    list_poli_Ids.Add(null);
                    TotalInt.Add(0);
                }
                else
                {
                    TotalInt.Add(list_poli_Ids.Count - 1);
                }

                // Every internal boundary is checked against every external one, so an internal
                // boundary that touches two externals is listed in both groups.
                for (int pol_int = 0; pol_int < IntBoundaries.Count; pol_int++)
                {

                    var pi = IntBoundaries[pol_int];

                    Geometry geomPIEstagio = new Polygon() { OuterRing = pi.Points.ToUtm() }.To_NTS_Geometry();
                    if (!geomPoliEstagio.Disjoint(geomPIEstagio))
                    {
                        // Intersects is the negation of Disjoint, so this test passes for every
                        // internal boundary that reaches it: one inside, crossing or touching the
                        // external boundary is taken.
                        if (geomPoliEstagio.Contains(geomPIEstagio) || geomPoliEstagio.Overlaps(geomPIEstagio)
                            || geomPoliEstagio.Intersects(geomPIEstagio))
                        {
                            // Each internal boundary that is taken adds a pair: its own index,
                            // then the index of an internal headland that contains it, or null.
                            var blhId = new List<int?>() { pol_int };

                            for (int head_int_est = 0; head_int_est < IntHeadlands.Count; head_int_est++)
                            {

                                var headlandInt_est = IntHeadlands[head_int_est];

                                Geometry geomPolyHeadIntEstagio = new Polygon() { OuterRing = headlandInt_est.Points.ToUtm() }.To_NTS_Geometry();
                                if (!geomPolyHeadIntEstagio.Disjoint(geomPIEstagio))
                                {
                                    if (geomPolyHeadIntEstagio.Contains(geomPIEstagio))
                                    {
                                        blhId.Add(head_int_est);
                                        // break keeps only the first containing headland, so each
                                        // pair has exactly two entries.
                                        break;
                                    }
                                }
                            }

                            if(blhId.Count == 1)
                            {
                                blhId.Add(null);
                            }

                            // Pairs follow the headland part, so a reader splits a group with
                            // TotalInt. For example, [0, 1, 4, null, 5, 2] with TotalInt 1 means
                            // boundary 0, headland 1, internal 4 with no headland, and internal 5
                            // inside headland 2.
                            list_poli_Ids.AddRange(blhId);
                        }
                    }
                }

                Gr_Ext_Head_Int_Head.Add(list_poli_Ids);
            }

            return (Gr_Ext_Head_Int_Head, TotalInt);
        }

        /// <summary>
        /// Wraps each point list as a one-polygon multipolygon, merges the pieces with
        /// conecta_talhoes, and returns the merged geometry's vertices as points.
        /// </summary>
        public static List<FieldData.Point> conecta_talhoes2(this List<List<FieldData.Point>> LTAL)
        {
            List<NetTopologySuite.Geometries.MultiPolygon> LTALGeo = new List<NetTopologySuite.Geometries.MultiPolygon>();
            foreach (List<FieldData.Point> t in LTAL)
            {
                // The MultiPolygon branch of To_NTS_Geometry closes each ring. Its first member is
                // then re-wrapped as a fresh NTS MultiPolygon for the merge.
                Geometry gTal = new MultiPolygon() { Polygons = new List<Polygon>() { new Polygon() { OuterRing = t } } }.To_NTS_Geometry();
                List<NetTopologySuite.Geometries.Polygon> poly = new List<NetTopologySuite.Geometries.Polygon>() { gTal.GetGeometryN(0) as NetTopologySuite.Geometries.Polygon };
                LTALGeo.Add(new NetTopologySuite.Geometries.MultiPolygon(poly.ToArray()));
            }

            // Coordinates is a Coordinate array, so the Coordinate overload is used and Z is not
            // copied. A result with several parts or holes has all its vertices joined in one
            // list.
            return conecta_talhoes(LTALGeo).Coordinates.ToTeltanoPoint();
        }


        /// <summary>
        /// A greedy merge: starts from the first geometry, then on each pass joins the remaining
        /// piece nearest to the merged result, bridged by a thin buffered segment between the two
        /// nearest points.
        /// </summary>
        public static Geometry conecta_talhoes(List<NetTopologySuite.Geometries.MultiPolygon> LTAL)
        {
            if (LTAL == null || LTAL.Count == 0)
                return null;

            // The tolerance is the buffer width: 1e-5 by default, or 1e-10 when IsLatLong reports
            // that the first coordinate looks geographic.
            var tolerancia = 1e-5;

            var firstPoint = LTAL[0].Coordinates[0];

            if (Teltano.FieldData.CoordinateSystemConversion.IsLatLong(firstPoint.X, firstPoint.Y))
            {
                tolerancia = 1e-10;
            }

            Geometry LMAiOri = LTAL[0];
            // The caller's list is consumed. Its first element becomes the running result and is
            // removed, each later piece is removed once joined or once its join fails, so after a
            // normal return the list is empty.
            LTAL.RemoveAt(0);

            while (LTAL.Count > 0)
            {
                //Geometria mais próxima do original e qual ponto
                double distGeoMin = double.MaxValue;
                // -1 means no candidate yet. Any finite distance is below double.MaxValue, so the
                // first candidate replaces it.
                int ind_aresta_mais_perto = -1;

                var points = new Coordinate[2];

                for (int i = 0; i < LTAL.Count; i++)
                {
                    Geometry g_AiteOri = LTAL[i];

                    // Distance is measured to the growing merged result, not to the first geometry
                    // alone, so each pass picks the piece nearest to everything joined so far.
                    var tuple2 = DistGeom(LMAiOri, g_AiteOri);
                    var dist = tuple2.Item1;
                    var _p1 = tuple2.Item2;
                    var _p2 = tuple2.Item3;

                    // Strict less-than keeps the earliest index when two pieces are equally near.
                    if (dist < distGeoMin)
                    {
                        ind_aresta_mais_perto = i;

                        points = new Coordinate[2] { _p1, _p2 };

                        distGeoMin = dist;
                    }
                }

                try
                {
                    if (ind_aresta_mais_perto > -1)
                    {
                        #region ConectDist
                        BufferParameters bufferParameters = new BufferParameters();
                        bufferParameters.JoinStyle = JoinStyle.Mitre;
                        bufferParameters.EndCapStyle = EndCapStyle.Flat;

                        // The bridge is the nearest-point segment buffered by the tolerance with
                        // square caps, so it reaches just past both endpoints into the two pieces
                        // it joins.
                        var bufferInt = new LineString(points).Buffer(tolerancia, EndCapStyle.Square);
                        // The chosen piece is grown by the same tolerance with mitre joins and
                        // flat caps. These parameters apply to this piece only, not to the bridge.
                        var bufferExt = LTAL[ind_aresta_mais_perto].Buffer(tolerancia, bufferParameters);

                        // Unioning the running result, the bridge and the grown piece dissolves
                        // their overlaps. The result becomes the new running result for the next
                        // distance scan.
                        var Resultado = LMAiOri.Union(bufferInt).Union(bufferExt);

                        // Novo Poli_Area_Ori
                        LMAiOri = Resultado;

                        // Remove o mais proximo que já foi adicionado no original
                        LTAL.RemoveAt(ind_aresta_mais_perto);
                        #endregion
                    }
                }
                catch
                {
                    // On failure, the chosen piece is removed without being merged, so the loop
                    // still shrinks the list.
                    LTAL.RemoveAt(ind_aresta_mais_perto);
                }
            }
            return LMAiOri;
        }

        /// <summary>
        /// The same greedy merge as conecta_talhoes, with an added path inside the candidate scan
        /// for a candidate at distance zero.
        /// </summary>
        public static Geometry conecta_talhoes_rc(List<NetTopologySuite.Geometries.MultiPolygon> LTAL)
        {
            if (LTAL == null || LTAL.Count == 0)
                return null;


            // The tolerance rule is the same as in conecta_talhoes: 1e-5, or 1e-10 for coordinates
            // IsLatLong treats as geographic.
            var tolerancia = 1e-5;

            var firstPoint = LTAL[0].Coordinates[0];

            if (Teltano.FieldData.CoordinateSystemConversion.IsLatLong(firstPoint.X, firstPoint.Y))
            {
                tolerancia = 1e-10;
            }

            Geometry LMAiOri = LTAL[0];
            LTAL.RemoveAt(0);

            while (LTAL.Count > 0)
            {
                //Geometria mais próxima do original e qual ponto
                double distGeoMin = double.MaxValue;
                int ind_aresta_mais_perto = -1;
                var points = new Coordinate[2];

                for (int i = 0; i < LTAL.Count; i++)
                {
                    Geometry g_AiteOri = LTAL[i];

                    var tuple2 = DistGeom(LMAiOri, g_AiteOri);
                    var dist = tuple2.Item1;
                    var _p1 = tuple2.Item2;
                    var _p2 = tuple2.Item3;

                    if (dist < distGeoMin)
                    {
                        ind_aresta_mais_perto = i;

                        points = new Coordinate[2] { _p1, _p2 };

                        distGeoMin = dist;
                    }

                    if (dist == 0 && _p1 == _p2) //uniao de CELULAS
                    {
                        // The running result must convert to a MultiPolygon for this cast. Only
                        // the first member's outer ring is used below.
                        var LTALOri = (MultiPolygon)LMAiOri.To_Teltano_Geometry();

                        var Indi_Pp = 0;
                        var DistPp = 9999.0;

                        for (int i2 = 0; i2 < LTAL.Count; i2++)
                        {
                            var tuple3 = DistGeom(LMAiOri, LTAL[i2]);
                            var distAi = tuple3.Item1;
                            var _p1Ai = tuple3.Item2;
                            var _p2Ai = tuple3.Item3;

                            // Only positive distances count toward DistPp, so pieces already
                            // touching the result are left out of that minimum.
                            if (distAi > 0 && distAi < DistPp)
                            {
                                DistPp = distAi;
                            }

                            Indi_Pp = Teltano.FieldData.PointExtension.ClosestPoint(new Teltano.FieldData.Point(_p1Ai.X, _p2Ai.Y), LTALOri.Polygons[0].OuterRing, out double distClosest);
                        }

                        if (LMAiOri.Area < g_AiteOri.Area)
                        {
                            var geoAux = g_AiteOri;
                            g_AiteOri = LMAiOri;
                            LMAiOri = geoAux;
                        }

                        // The new ring copies the outer ring in order. At index Indi_Pp, it
                        // inserts all of g_AiteOri's coordinates between two copies of that
                        // vertex.
                        var coordsUniao = new List<Coordinate>();
                        for (int i3 = 0; i3 < LTALOri.Polygons[0].OuterRing.Count; i3++)
                        {
                            var pointOri = LTALOri.Polygons[0].OuterRing[i3];
                            if (i3 != Indi_Pp)
                            {
                                coordsUniao.Add(new Coordinate(pointOri.X, pointOri.Y));
                            }
                            else
                            {
                                coordsUniao.Add(new Coordinate(pointOri.X, pointOri.Y));
                                coordsUniao.AddRange(g_AiteOri.Coordinates.ToList());
                                coordsUniao.Add(new Coordinate(pointOri.X, pointOri.Y));
                            }
                        }

                        // The spliced ring replaces the running result as a one-polygon
                        // multipolygon. LinearRing needs the list to be closed.
                        LMAiOri = new NetTopologySuite.Geometries.MultiPolygon(new List<NetTopologySuite.Geometries.Polygon>() { new NetTopologySuite.Geometries.Polygon(new LinearRing(coordsUniao.ToArray())) }.ToArray());

                        LTAL.RemoveAt(ind_aresta_mais_perto);
                        // Resetting the index to -1 stops the buffered merge below from running on
                        // this pass unless a later candidate sets it again.
                        ind_aresta_mais_perto = -1;
                    }
                }

                try
                {
                    if (ind_aresta_mais_perto > -1)
                    {
                        BufferParameters bufferParameters = new BufferParameters();
                        bufferParameters.JoinStyle = JoinStyle.Mitre;
                        bufferParameters.EndCapStyle = EndCapStyle.Flat;

                        // As in conecta_talhoes, the square-capped bridge and the flat,
                        // mitre-buffered piece are unioned into the running result.
                        var bufferInt = new LineString(points).Buffer(tolerancia, EndCapStyle.Square);
                        var bufferExt = LTAL[ind_aresta_mais_perto].Buffer(tolerancia, bufferParameters);

                        var Resultado = LMAiOri.Union(bufferInt).Union(bufferExt);

                        LMAiOri = Resultado;

                        LTAL.RemoveAt(ind_aresta_mais_perto);
                    }
                }
                catch
                {
                    LTAL.RemoveAt(ind_aresta_mais_perto);
                }
            }

            return LMAiOri;
        }

        /// <summary>
        /// Returns the distance together with the two nearest points; NearestPoints puts the point
        /// on geo1 first and the point on geo2 second.
        /// </summary>
        public static (double, Coordinate, Coordinate) DistGeom(Geometry geo1, Geometry geo2)
        {
            // For geometries that touch or overlap, the distance is 0 and both nearest points lie
            // at a shared location.
            var distance = geo1.Distance(geo2);
            var nearestPoints = DistanceOp.NearestPoints(geo1, geo2);
            var p1 = nearestPoints[0];
            var p2 = nearestPoints[1];

            return (distance, p1, p2);
        }
    
        /// <summary>
        /// Splits each polygon or multipolygon feature into triangles, adding one output feature
        /// per kept triangle, with the source feature's attributes.
        /// </summary>
        public static Featureset TriangulateBoundary(this Featureset fs)
        {
            var fsTriang = new Featureset(fs.GeometryType);
            // The new set copies the EPSG code and coordinate type so the triangles stay in the
            // same reference system as their source.
            fsTriang.EPSG = fs.EPSG;
            fsTriang.CoordinateType = fs.CoordinateType;

            switch (fs.GeometryType)
            {
                case GeometryType.Polygon:
                    for (int i = 0; i < fs.Features.Count; i++)
                    {
                        Polygon pol = (Polygon)fs.GetFeature(i);

                        var polNTS = pol.To_NTS_Geometry();

                        foreach (var triangle in TriangulateBoundary(polNTS))
                        {
                            var feature = triangle.To_Teltano_Geometry();
                            // The same Attributes value is assigned to every triangle from this
                            // feature.
                            feature.Attributes = pol.Attributes;
                            fsTriang.AddFeature(feature);
                        }
                    }
                    break;
                case GeometryType.MultiPolygon:
                    for (int i = 0; i < fs.Features.Count; i++)
                    {
                        MultiPolygon multiPol = (MultiPolygon)fs.GetFeature(i);

                        var polNTS = multiPol.To_NTS_Geometry();

                        foreach (var triangle in TriangulateBoundary(polNTS))
                        {
                            var feature = triangle.To_Teltano_Geometry();
                            feature.Attributes = multiPol.Attributes;
                            fsTriang.AddFeature(feature);
                        }
                    }
                    break;
                default:
                    // Other geometry types return the input set itself, not a copy.
                    return fs;
            }

            return fsTriang;
        }

        /// <summary>
        /// Converts the geometry to the boundary triangulation
        /// </summary>
        /// <param name="geomOri"></param>
        /// <returns></returns>
        public static GeometryCollection TriangulateBoundary(Geometry geomOri)
        {
            // All vertices of the geometry, including hole vertices and repeated closing points,
            // are used as Delaunay sites.
            var cord = geomOri.Coordinates;
            DelaunayTriangulationBuilder triBuilder = new DelaunayTriangulationBuilder();
            triBuilder.SetSites(cord);
            triBuilder.Tolerance = 0;
            var geoFactory = GeometryFactory.Default;
            // A Delaunay triangulation covers the convex hull of its sites, so it includes
            // triangles outside concave parts and inside holes.
            var t = triBuilder.GetTriangles(geoFactory);

            List<Geometry> triangleList = new List<Geometry>();
            foreach (Geometry item in t)
            {
                // Only triangles fully inside the geometry are kept, which removes those spanning
                // concavities or holes. A triangle that shares an edge with the boundary still
                // counts as contained.
                if (geomOri.Contains(item))
                {
                    triangleList.Add(item);
                }
            }

            // If no triangle passes the test, the full unfiltered triangulation is returned
            // instead of an empty collection.
            if (triangleList.Count > 0)
            {
                t = new GeometryCollection(triangleList.ToArray());
            }

            return t;
        }


        #endregion
    }
}
