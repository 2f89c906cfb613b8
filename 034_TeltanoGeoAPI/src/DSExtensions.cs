/*
 * Converts geometries and attribute rows between DotSpatial types and the FieldData/GeoAPI types
 * in both directions, and derives field boundaries and joined shapes from them. Reading runs from
 * a DotSpatial feature set through To_Teltano_Featureset, which sends each feature either to
 * To_Teltano_Feature (one geometry plus converted attributes) or to To_Teltano_MultiFeature (one
 * output per part or hole). Both rest on the geometry switches in To_Teltano_Geometry and
 * To_Teltano_MultiGeometry, which are keyed by GetGeoType. Writing goes through
 * To_DotSpatial_Geometry, which the boundary methods also use for topology tests such as Relate
 * and Contains. SeparateInternalAndExternalBoundaries classifies polygons, CreateMultiPolygon and
 * CreateMultiPolygonField build on its result, and the conecta_talhoes methods join shapes
 * greedily by their nearest vertices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;
using Teltano.FieldData;
using Teltano.Utils;
using Field = Teltano.FieldData.Field;

namespace Teltano.GeoAPI
{
    /// <summary>
    /// Holds only static extension and helper methods and no fields, so calls share no state except
    /// the objects passed to them.
    /// </summary>
    public static class DSExtensions
    {
        #region Public Methods

        /// <summary>
        ///    Converte uma LTal do Teltano em um objeto DotSpatial.
        /// </summary>
        public static IList<Coordinate> ToCoordinate(this List<FieldData.Point> points)
        {
            // Output keeps input order with one Coordinate per point, and an empty list gives an
            // empty result.
            IList<Coordinate> coordinates = new List<Coordinate>();
            foreach (var point in points)
            {
                // A 2D point gets an explicit Z of 0 rather than an unset Z, so every output
                // coordinate carries three values; for example, (10, 20) with a 2D Z becomes (10,
                // 20, 0).
                if (point.Z.is2D())
                    coordinates.Add(new Coordinate(point.X, point.Y, 0));
                else
                    coordinates.Add(new Coordinate(point.X, point.Y, point.Z.Value));
            }
            return coordinates;
        }

        /// <summary>
        /// Single-point form of the list conversion above, with the same rule that writes 0 for a
        /// 2D Z.
        /// </summary>
        public static Coordinate ToCoordinate(this FieldData.Point point)
        {
            if (point.Z.is2D())
                return new Coordinate(point.X, point.Y, 0);
            else
                return new Coordinate(point.X, point.Y, point.Z.Value);
        }

        public static List<FieldData.Point> ToPoint(this IList<Coordinate> points)
        {
            // A new list is built with one ToPoint call per coordinate, in input order.
            List<FieldData.Point> point_list = new List<FieldData.Point>();
            foreach (var point in points)
            {
                point_list.Add(point.ToPoint());
            }

            return point_list;
        }

        public static FieldData.Point ToPoint(this Coordinate point)
        {
            // Unlike ToCoordinate, a 2D coordinate goes to the two-argument point constructor, so
            // no Z is written; otherwise Z is passed through unchanged.
            if (point.Z.is2D())
                return new FieldData.Point(point.X, point.Y);
            else
                return new FieldData.Point(point.X, point.Y, point.Z);
        }

        /// <summary>
        ///    Converte uma geometria do DotSpatial em objeto Teltano'Geometry'.
        /// </summary>
        /// <param name="geometry_DotSpatial">
        ///    Geometria do DotSpatial
        /// </param>
        public static Feature To_Teltano_Geometry(this DotSpatial.Topology.Geometry geometry_DotSpatial)
        {
            // A null geometry returns null, and so does any type that GetGeoType maps to none of
            // the cases below, through the return after the switch.
            if (geometry_DotSpatial == null)
                return null;

            // The one-argument GetGeoType overload binds here, because C# prefers the candidate
            // that needs no default argument. A DotSpatial polygon therefore maps to
            // GeometryType.MultiPolygon and a MultiPoint to GeometryType.Point, so a single
            // polygon comes back as a MultiPolygon holding one Polygon.
            GeometryType geoType = GetGeoType(geometry_DotSpatial.FeatureType);
            switch (geoType)
            {
                case GeometryType.Point:
                    Point point_Teltano = new Point();
                    DotSpatial.Topology.Geometry point_DotSpatial = geometry_DotSpatial;
                    // Only the first coordinate is read, so for a MultiPoint input just its first
                    // point is converted.
                    if (point_DotSpatial.Coordinates[0].Z.is2D())
                        point_Teltano.point = new FieldData.Point(point_DotSpatial.Coordinates[0].X, point_DotSpatial.Coordinates[0].Y);
                    else
                        point_Teltano.point = new FieldData.Point(point_DotSpatial.Coordinates[0].X, point_DotSpatial.Coordinates[0].Y, point_DotSpatial.Coordinates[0].Z);
                    return point_Teltano;
                case GeometryType.Line:
                    var line_Teltano = new Line();
                    DotSpatial.Topology.Geometry line_DotSpatial = geometry_DotSpatial;
                    // The first coordinate's Z decides for the whole line: if it is 2D, every
                    // point is built without Z, even when later coordinates carry one.
                    var is2d = line_DotSpatial.Coordinates[0].Z.is2D();
                    foreach (var coordinate in line_DotSpatial.Coordinates)
                    {
                        if (is2d)
                            line_Teltano.Points.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                        else
                            line_Teltano.Points.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));
                    }
                    return line_Teltano;
                case GeometryType.Polygon:
                    var poly_Teltano = new Polygon();
                    DotSpatial.Topology.Geometry poly_DotSpatial = geometry_DotSpatial;
                    var poly_is2D = poly_DotSpatial.Coordinates[0].Z.is2D();
                    // Only the first basic geometry is read. Its exterior ring becomes OuterRing,
                    // and each hole becomes a Ring in InnerRings, in the same order.
                    DotSpatial.Topology.Polygon poly_DotSpatial2 = poly_DotSpatial.GetBasicGeometryN(0) as DotSpatial.Topology.Polygon;
                    foreach (var coordinate in poly_DotSpatial2.ExteriorRing.Coordinates)
                    {
                        if (poly_is2D)
                            poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                        else
                            poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));
                    }
                    foreach (var hole in poly_DotSpatial2.Holes)
                    {
                        Ring ring_Teltano = new Ring();
                        foreach (var coordinate in hole.Coordinates)
                        {
                            if (poly_is2D)
                                ring_Teltano.Points.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                            else
                                ring_Teltano.Points.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));
                        }
                        poly_Teltano.InnerRings.Add(ring_Teltano);
                    }
                    return poly_Teltano;
                case GeometryType.MultiPolygon:
                    var multi_Teltano = new MultiPolygon();
                    DotSpatial.Topology.Geometry multi_DotSpatial = geometry_DotSpatial;
                    // As in the other cases, the 2D decision comes from the first coordinate of
                    // the whole geometry and applies to every part and hole.
                    var multi_is2D = multi_DotSpatial.Coordinates[0].Z.is2D();
                    for (var index = 0; index < multi_DotSpatial.NumGeometries; index++ )
                    {
                        Polygon poly_Teltano_2 = new Polygon();
                        // Each part is cast to a DotSpatial Polygon, and this method has no try
                        // block, so an exception while reading a part reaches the caller. Example:
                        // two parts, the second with one hole, give a MultiPolygon of two
                        // Polygons, and the second of them has one InnerRing.
                        DotSpatial.Topology.Polygon multi_Poly_DotSpatial = multi_DotSpatial.GetBasicGeometryN(index) as DotSpatial.Topology.Polygon;
                        foreach (var coordinate in multi_Poly_DotSpatial.ExteriorRing.Coordinates)
                        {
                            if (multi_is2D)
                                poly_Teltano_2.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                            else
                                poly_Teltano_2.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));
                        }
                        foreach (var hole in multi_Poly_DotSpatial.Holes)
                        {
                            Ring ring_Teltano = new Ring();
                            foreach (var coordinate in hole.Coordinates)
                            {
                                if (multi_is2D)
                                    ring_Teltano.Points.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                                else
                                    ring_Teltano.Points.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));
                            }
                            poly_Teltano_2.InnerRings.Add(ring_Teltano);
                        }
                        multi_Teltano.Polygons.Add(poly_Teltano_2);
                    }
                    return multi_Teltano;
            }

            // Reached only when GetGeoType returns a type with no case above, such as Unspecified.
            return null;
        }

        /// <summary>
        /// Splits a geometry into one Feature per part instead of one Feature for the whole. For
        /// polygons, each hole also becomes a separate feature.
        /// </summary>
        public static List<Feature> To_Teltano_MultiGeometry(this DotSpatial.Topology.Geometry geometry_DotSpatial)
        {
            if (geometry_DotSpatial == null)
                return null;

            GeometryType geoType = GetGeoType(geometry_DotSpatial.FeatureType);
            switch (geoType)
            {
                case GeometryType.Point:
                    var point_Teltano_MultiGeometry = new List<Feature>();
                    // One Point per part. X and Y, and Z when 3D, of that Point's point are
                    // overwritten from each coordinate of the part, so with several coordinates
                    // the last one wins.
                    for (int index = 0; index < geometry_DotSpatial.NumGeometries; ++index)
                    {     
                        var point_Teltano = new Point();
                        IGeometry point_DotSpatial = geometry_DotSpatial.GetGeometryN(index);
                        var is2d = point_DotSpatial.Coordinates[0].Z.is2D();
                        foreach (var coordinate in point_DotSpatial.Coordinates)
                        {
                            if (is2d)
                            {
                                point_Teltano.point.X = coordinate.X;
                                point_Teltano.point.Y = coordinate.Y;
                            }
                            else
                            {
                                point_Teltano.point.X = coordinate.X;
                                point_Teltano.point.Y = coordinate.Y;
                                point_Teltano.point.Z = coordinate.Z;
                            }

                        }
                        point_Teltano_MultiGeometry.Add(point_Teltano);
                    }
                    return point_Teltano_MultiGeometry;
                case GeometryType.Line:
                    var line_Teltano_MultiGeometry = new List<Feature>();
                    // Each part makes its own 2D decision from its first coordinate, unlike
                    // To_Teltano_Geometry, which decides once for the whole geometry.
                    for (int index = 0; index < geometry_DotSpatial.NumGeometries; index++)
                    {
                        IGeometry line_DotSpatial = geometry_DotSpatial.GetGeometryN(index);
                        var line_Teltano = new Line();
                        var is2d = line_DotSpatial.Coordinates[0].Z.is2D();
                        foreach (var coordinate in line_DotSpatial.Coordinates)
                        {
                            if (is2d)
                                line_Teltano.Points.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                            else
                                line_Teltano.Points.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));
                        }
                        line_Teltano_MultiGeometry.Add(line_Teltano);
                    }
                    
                    return line_Teltano_MultiGeometry;
                case GeometryType.Polygon:
                    var polyTeltanos_MultiGeometry = new List<Feature>();
                    for (int index = 0; index < geometry_DotSpatial.NumGeometries; index++)
                    {
                        IGeometry poly_DotSpatial_igeometry = geometry_DotSpatial.GetGeometryN(index);
                        DotSpatial.Topology.Polygon poly_DotSpatial = poly_DotSpatial_igeometry as DotSpatial.Topology.Polygon;
                        var poly_Teltano = new Polygon();
                        // The 2D decision is taken per part and also governs that part's hole
                        // coordinates.
                        var poly_is2D = poly_DotSpatial_igeometry.Coordinates[0].Z.is2D();
                        foreach (var coordinate in poly_DotSpatial.ExteriorRing.Coordinates)
                        {
                            if (poly_is2D)
                                poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                            else
                                poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));
                        }
                        polyTeltanos_MultiGeometry.Add(poly_Teltano);

                        // Holes are not nested here: hole coordinates go into the OuterRing of a
                        // separate Polygon that joins the same flat list after the shell polygon.
                        poly_Teltano = new Polygon();
                        foreach (var hole in poly_DotSpatial.Holes)
                        {
                            foreach (var coordinate in hole.Coordinates)
                            {
                                if (poly_is2D)
                                    poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                                else
                                    poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));

                            }
                            polyTeltanos_MultiGeometry.Add(poly_Teltano);
                        }
                    }
                    return polyTeltanos_MultiGeometry;
                // Reached for DotSpatial polygon features, which GetGeoType maps to MultiPolygon.
                // Each part yields a MultiPolygon holding only its exterior ring, followed by one
                // MultiPolygon per hole with that hole as outer ring. Example: one part with two
                // holes gives three features in the order shell, hole 1, hole 2.
                // To_Teltano_MultiFeature relies on this order when it zeroes rate columns for
                // every entry after the first.
                case GeometryType.MultiPolygon:
                    var pMultiTeltanos_MultiGeometry = new List<Feature>();
                    for (int index = 0; index < geometry_DotSpatial.NumGeometries; index++)
                    {
                        IGeometry poly_DotSpatial_igeometry = geometry_DotSpatial.GetGeometryN(index);
                        DotSpatial.Topology.Polygon poly_DotSpatial = poly_DotSpatial_igeometry as DotSpatial.Topology.Polygon;

                        var feature_Multi_Polygon_Teltano = new MultiPolygon();
                        var poly_Teltano = new Polygon();
                        // The 2D decision for each part comes from its own first coordinate and
                        // also applies to its holes.
                        var poly_is2D = poly_DotSpatial_igeometry.Coordinates[0].Z.is2D();
                        foreach (var coordinate in poly_DotSpatial.ExteriorRing.Coordinates)
                        {
                            if (poly_is2D)
                                poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                            else
                                poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));
                        }
                        feature_Multi_Polygon_Teltano.Polygons.Add(poly_Teltano);
                        pMultiTeltanos_MultiGeometry.Add(feature_Multi_Polygon_Teltano);

                        foreach (var hole in poly_DotSpatial.Holes)
                        {
                            // A fresh MultiPolygon and Polygon for each hole keep every hole an
                            // independent feature.
                            feature_Multi_Polygon_Teltano = new MultiPolygon();
                            poly_Teltano = new Polygon();
                            foreach (var coordinate in hole.Coordinates)
                            {
                                if (poly_is2D)
                                    poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y));
                                else
                                    poly_Teltano.OuterRing.Add(new FieldData.Point(coordinate.X, coordinate.Y, coordinate.Z));

                            }
                            feature_Multi_Polygon_Teltano.Polygons.Add(poly_Teltano);
                            pMultiTeltanos_MultiGeometry.Add(feature_Multi_Polygon_Teltano);
                        }
                    }
                    return pMultiTeltanos_MultiGeometry;
            }

            // Types outside the four cases give null, as does a null input.
            return null;
        }

        /// <summary>
        /// Converte objetos IFeature em Feature Teltano
        /// </summary>
        /// <param name="feature_DotSpatial">
        ///     IFeature do DotSpatial 
        /// </param>
        public static Feature To_Teltano_Geometry(this DotSpatial.Data.IFeature feature_DotSpatial)
        {
            if (feature_DotSpatial == null)
                return null;
            // Any exception during conversion is reported as null, so callers cannot tell a
            // failure from an unsupported type.
            try
            {
                // A BasicGeometry that is not a DotSpatial Geometry becomes null here, and the
                // overload above turns that into a null result.
                DotSpatial.Topology.Geometry basicGeometry = feature_DotSpatial.BasicGeometry as DotSpatial.Topology.Geometry;

                return To_Teltano_Geometry(basicGeometry);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Converts the geometry, then copies the feature's data row into Attributes in column
        /// order, turning numeric-looking text into doubles unless the column name is excluded.
        /// Returns null when the geometry cannot be converted or any step throws.
        /// </summary>
        public static Feature To_Teltano_Feature(this DotSpatial.Data.IFeature feature_DotSpatial)
        {
            if (feature_DotSpatial == null)
                return null;
            try
            {
                DotSpatial.Topology.Geometry basicGeometry = feature_DotSpatial.BasicGeometry as DotSpatial.Topology.Geometry;
                Feature result = To_Teltano_Geometry(basicGeometry);
                // Without a geometry no attributes are read.
                if (result == null)
                    return null;

                var isMedicionFile = false;
                // With no columns, the geometry is returned without attributes. Otherwise the
                // columns come from the parent feature set and the values from this feature's
                // DataRow, matched by index.
                if (feature_DotSpatial.ParentFeatureSet.DataTable.Columns?.Count > 0)
                {
                    IFeatureSet featureSetDotSpatial = feature_DotSpatial.ParentFeatureSet;
                    DataColumn[] dataColumnsSpatial = ((IAttributeSource)featureSetDotSpatial).GetColumns();
                    DataRow rowDotSpatial = feature_DotSpatial.DataRow;
                    // verifica se é arquivo de medição
                    if (dataColumnsSpatial.Length >= 5)
                    {
                        // A measurement file is recognized only by these five names at exactly
                        // these positions and in this order. Any other layout turns off the
                        // truncation handling below.
                        if  ((dataColumnsSpatial[0].ColumnName == "StartTime") &&
                           (dataColumnsSpatial[1].ColumnName == "StopTime")  &&
                           (dataColumnsSpatial[2].ColumnName == "Product-01") &&
                           (dataColumnsSpatial[3].ColumnName == "Value-01") &&
                           (dataColumnsSpatial[4].ColumnName == "Unit-01") )
                        {
                            isMedicionFile = true;
                        }
                    }

                    // Upper-cased column names that match an entry of this list exactly are never
                    // converted to double.
                    var exclusionList_name = new List<string>()
                    {
                        "GROWER"
                        ,"CLIENT"
                        ,"CLIENTE"
                        ,"CLI"
                        ,"FARM"
                        ,"FAZENDA"
                        ,"FAZ"
                        ,"GRANJA"
                        ,"FIELD"
                        ,"TALHAO"
                        ,"TAL"
                        ,"CAMPO"
                        ,"NOME"
                        ,"NAME"
                        ,"NOMBRE"
                        ,"COR"
                        ,"COLOR"
                        ,"HDA"
                        ,"STE"
                        ,"LET"
                        ,"TAB"
                    };

                    // Column names in which ContainsAny finds one of these fragments, ignoring
                    // case, are also left as text.
                    var exclusionList_code = new List<string>()
                    {
                        "NAME"
                        ,"COD"
                    };
                    
                    // Lists read from a fixed configuration file replace the defaults above. Each
                    // list is replaced independently, and only when the loaded list is non-null
                    // and non-empty.
                    var parametros = Utils.GetColumnConversionExclusions(@"C:\Teltano\AgEngine\Config\NOT_CONVERTED.txt");
                    var mExclusionsName = parametros.Item1;
                    var mExclusionsCode = parametros.Item2;
                    if (mExclusionsName?.Count > 0)
                        exclusionList_name = mExclusionsName;

                    if (mExclusionsCode?.Count > 0)
                        exclusionList_code = mExclusionsCode;

                    // -> 1 - cria uma cópia dos atributos
                    for (var index = 0; index < dataColumnsSpatial.Length; index++)
                    {
                        Type at_Type = dataColumnsSpatial[index].DataType;
                        // The column's ToString text, upper-cased, is the name tested against both
                        // exclusion lists.
                        var atCW = dataColumnsSpatial[index].ToString().ToUpper();
                        if  (at_Type == typeof(string)  && 
                            !exclusionList_name.Contains(atCW) && 
                            !atCW.ContainsAny(exclusionList_code, StringComparison.CurrentCultureIgnoreCase))
                        {
                            var value_Cw = 0.0;
                            // Only this feature's value is tested. If it parses with the invariant
                            // culture and NumberStyles.Number, the column's DataType is switched
                            // to double, and the second pass reads that type. Example: a string
                            // column AREA holding "12.5" becomes double, while a value such as
                            // "abc" leaves it a string.
                            if (Double.TryParse(rowDotSpatial[index].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out value_Cw))
                            {
                                dataColumnsSpatial[index].DataType = typeof(double);
                            }
                        }
                    }

                    // -> 2 - adiciona valores ao os atributos
                    for (var index = 0; index < dataColumnsSpatial.Length; index++)
                    {
                        // Every path in this loop adds exactly one attribute per column, so
                        // attribute positions line up with column positions. ValidateString
                        // rewrites the column name with "_", and the measurement switch below
                        // compares against the rewritten name.
                        string at_Name_Cw = dataColumnsSpatial[index].ColumnName.ValidateString("_", null);
                        // The runtime type of the cell, not the column's declared DataType, picks
                        // the branch; a column switched to double in the first pass still holds a
                        // string cell here.
                        Type at_Type = rowDotSpatial[index].GetType();
                        if (at_Type != typeof(DBNull))
                        {
                            // Text that begins with "-nan" or "***" after trimming, in any letter
                            // case, yields an attribute built from typeof(double) instead of a
                            // value, the same form used for DBNull cells.
                            if (at_Type == typeof(string) && (rowDotSpatial[index].ToString().Trim().StartsWith("-nan", StringComparison.OrdinalIgnoreCase) || rowDotSpatial[index].ToString().Trim().StartsWith("***", StringComparison.OrdinalIgnoreCase)) )
                            {
                                result.Attributes.Add(new Attribute(at_Name_Cw, typeof(double)));
                                continue;

                            }


                            // For measurement files, string values are cut to a fixed length.
                            // StartTime and StopTime are cut to 9 characters, Product* to 7,
                            // Value* to two characters after the first '.', and Unit* to two
                            // characters after the first '/'. If the separator is missing, IndexOf
                            // returns -1 and the size becomes 2. A value shorter than the size
                            // is kept whole.
                            if (isMedicionFile && at_Type == typeof(string))
                            {
                                // size starts at the full length, so a column name matching none
                                // of the cases below keeps the whole string.
                                var originalString = rowDotSpatial[index].ToString();
                                var size = originalString.Length;
                                switch (at_Name_Cw)
                                {
                                    case "StartTime":
                                        size = 9;
                                        break;
                                    case "StopTime":
                                        size = 9;
                                        break;
                                    default:
                                        if (at_Name_Cw.StartsWith("Product"))
                                            size = 7;

                                        if (at_Name_Cw.StartsWith("Value"))
                                            size = originalString.IndexOf(".") + 3;

                                        if (at_Name_Cw.StartsWith("Unit"))
                                            size = originalString.IndexOf("/") + 3;


                                        break;
                                }

                                // Math.Min keeps Substring in range when the computed size is
                                // longer than the text. Because of the continue below, measurement
                                // strings skip the numeric parsing that follows and stay text.
                                var validString = originalString.Substring(0, Math.Min(size, originalString.Length));
                                result.Attributes.Add(new Attribute(at_Name_Cw, validString));

                                continue;
                            }
                            if (at_Type == typeof(string) && dataColumnsSpatial[index].DataType == typeof(double) )
                            {
                                var parsedDouble = 0.0;
                                // This parse uses the same culture and style as the first pass,
                                // and a failed parse stores 0 rather than dropping the attribute.
                                bool success = Double.TryParse(rowDotSpatial[index].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out parsedDouble);
                                if (success)
                                {
                                    result.Attributes.Add(new Attribute(at_Name_Cw, parsedDouble));
                                }
                                else
                                {
                                    result.Attributes.Add(new Attribute(at_Name_Cw, 0));
                                }
                            }
                            else
                                if (at_Name_Cw == "Speed" && at_Type == typeof(double) && featureSetDotSpatial.Filename.EndsWith(@"Coverage.shp", StringComparison.OrdinalIgnoreCase))
                                // alterando o valor de velocidade em coverage
                                {
                                    // Applies only to a column named Speed that holds doubles, in
                                    // a file whose name ends with Coverage.shp in any letter case.
                                    // The value is multiplied by 3.6, so 5.0 is stored as 18.0.
                                    var speed = (double)rowDotSpatial[index] * 3.6;
                                    result.Attributes.Add(new Attribute(at_Name_Cw, speed));
                                }
                                else
                                {
                                    // All other values, including non-string types and strings in
                                    // columns that stayed text, are stored as the raw cell object.
                                    result.Attributes.Add(new Attribute(at_Name_Cw, rowDotSpatial[index]));
                                }
                        }
                        else
                        {
                            // A DBNull cell gives an attribute built from the column's DataType
                            // instead of a value.
                            result.Attributes.Add(new Attribute(at_Name_Cw, dataColumnsSpatial[index].DataType));
                        }
                    }
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static List<Feature> To_Teltano_MultiGeometry(this DotSpatial.Data.IFeature feature_DotSpatial)
        {
            // Only Line features, or features whose GeometryType is "MultiLineString", are
            // converted; everything else, including polygons and points, returns null.
            if (feature_DotSpatial == null || (feature_DotSpatial?.FeatureType != DotSpatial.Topology.FeatureType.Line && feature_DotSpatial?.GeometryType != "MultiLineString"))
                return null;
            try
            {
                DotSpatial.Topology.Geometry basicGeometry = feature_DotSpatial.BasicGeometry as DotSpatial.Topology.Geometry;

                return To_Teltano_MultiGeometry(basicGeometry);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static List<Feature> To_Teltano_MultiFeature(this DotSpatial.Data.IFeature feature_DotSpatial)
        {
            // Accepts Line, MultiLineString, MultiPoint and Polygon features. Any other kind
            // returns null before conversion is attempted.
            if (feature_DotSpatial == null || (feature_DotSpatial?.FeatureType != DotSpatial.Topology.FeatureType.Line && feature_DotSpatial?.GeometryType != "MultiLineString" && feature_DotSpatial?.GeometryType != "MultiPoint" && feature_DotSpatial?.FeatureType != DotSpatial.Topology.FeatureType.Polygon))
                return null;
            try
            {
                List<Feature> results = To_Teltano_MultiGeometry(feature_DotSpatial.BasicGeometry as DotSpatial.Topology.Geometry);
                
                if (results == null)
                    return null;
                // Every part or hole receives the full attribute row of the source feature, so the
                // attributes are repeated across all returned features. Unlike To_Teltano_Feature,
                // no text-to-double conversion takes place here.
                if (feature_DotSpatial.ParentFeatureSet.DataTable.Columns?.Count > 0)
                {
                    DataColumn[] dataColumnsSpatial = ((IAttributeSource)feature_DotSpatial.ParentFeatureSet).GetColumns();
                    DataRow rowDotSpatial = feature_DotSpatial.DataRow;
                    for (int index = 0; index < results.Count; index++)
                    {
                        var result = results[index];
                        for (int index2 = 0; index2 < dataColumnsSpatial.Length; index2++)
                        {

                            // Names go through the same ValidateString rewrite as in
                            // To_Teltano_Feature.
                            string at_Name_Cw = dataColumnsSpatial[index2].ColumnName.ValidateString("_", null);
                            if (rowDotSpatial[index2].GetType() != typeof(DBNull))
                            {
                                // Rate columns are set to 0 for every result after the first, when
                                // that result is a MultiPolygon and the column is double; for a
                                // polygon this covers its holes and any later parts. The
                                // non-short-circuit & and | evaluate every comparison. Example: a
                                // shell with two holes and RATE 40 gives RATE 40, 0, 0.
                                if( 
                                    ( index > 0 && 
                                      result.GeometryType == GeometryType.MultiPolygon && 
                                      dataColumnsSpatial[index2].DataType == typeof(double)) &
                                        ( at_Name_Cw.Equals("RATE",StringComparison.InvariantCultureIgnoreCase) |
                                          at_Name_Cw.Equals("TAXA", StringComparison.InvariantCultureIgnoreCase) |
                                          at_Name_Cw.Equals("TASA", StringComparison.InvariantCultureIgnoreCase) )
                                   )
                                {
                                    result.Attributes.Add(new Attribute(at_Name_Cw, 0));
                                }
                                else
                                {
                                    result.Attributes.Add(new Attribute(at_Name_Cw, rowDotSpatial[index2]));
                                }
                            }
                            else
                            {
                                // A DBNull cell gives an attribute built from the column's
                                // DataType instead of a value.
                                result.Attributes.Add(new Attribute(at_Name_Cw, dataColumnsSpatial[index2].DataType));
                            }
                        }
                    }
                }
                return results;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Featureset To_Teltano_Featureset(this IFeatureSet fs)
        {
            // A one-argument call binds to this overload rather than to the one with the optional
            // flag, and it passes false explicitly.
            return To_Teltano_Featureset(fs, false);
        }
        // converte featureset DotSpatial em featureset Teltano
        public static Featureset To_Teltano_Featureset(this IFeatureSet fs, bool cvtInnerRingsRate = false)
        {
            // cvtInnerRingsRate sends polygon features through To_Teltano_MultiFeature, so each
            // hole becomes a feature of its own with its rate zeroed. Without the flag, a polygon
            // goes through To_Teltano_Feature and keeps its holes as InnerRings.
            if (fs == null)
                return null;
            // The set's type comes from the one-argument GetGeoType, so a polygon layer becomes a
            // MultiPolygon Featureset and a MultiPoint layer a Point one.
            Featureset fs_Teltano = new Featureset(GetGeoType(fs.FeatureType));
            for (int index = 0; index < fs.ShapeIndices.Count; index++)
            {
                // Each feature is converted inside its own try, so a feature that throws is
                // skipped and the rest still load.
                try
                {
                    IFeature featureSpatial = fs.GetFeature(index);
                     // Teltano API não suporte MultiLineString como feature, 
                    // sendo assim, transdorma em vários line string
                    if (featureSpatial.GeometryType == "MultiLineString" || 
                        featureSpatial.GeometryType ==  "MultiPoint"    ||
                        (cvtInnerRingsRate && featureSpatial.FeatureType == DotSpatial.Topology.FeatureType.Polygon))
                    {
                        
                        var featuresMulti =featureSpatial.To_Teltano_MultiFeature();
                        // A null or empty multi-feature result adds nothing to the set.
                        if (featuresMulti?.Count > 0)
                        {
                            fs_Teltano.Features.AddRange(featuresMulti);
                        }
                    }
                    else
                    {
                        // A null result from To_Teltano_Feature is handed to AddFeature as it is.
                        fs_Teltano.AddFeature(featureSpatial.To_Teltano_Feature());
                    }
                }
                catch 
                {
                }

            }

            return fs_Teltano;
        }

        public static DotSpatial.Topology.Geometry To_DotSpatial_Geometry(this Teltano.GeoAPI.Feature feature_Teltano)
        {
            if (feature_Teltano == null)
                return null;
            try
            {
                // Unsupported geometry types leave result null. Any exception, such as an empty
                // point list or a feature whose runtime type does not match its GeometryType, also
                // returns null.
                DotSpatial.Topology.Geometry result = null;
                switch (feature_Teltano.GeometryType)
                {
                    case GeometryType.Point:
                        {
                            Point point_Teltano = feature_Teltano as Point;
                            // When the point's Z is 2D, the two-argument Coordinate constructor is
                            // used; otherwise Z.Value is copied.
                            bool isGeo = point_Teltano.point.Z.is2D();

                            Coordinate point_DotSpatial = new Coordinate();
                            
                            if (isGeo)
                                point_DotSpatial = new Coordinate(point_Teltano.point.X, point_Teltano.point.Y);
                            else  point_DotSpatial = new Coordinate(point_Teltano.point.X, point_Teltano.point.Y, point_Teltano.point.Z.Value);
                            
                            result = new DotSpatial.Topology.Point(point_DotSpatial);
                        }
                        break;
                    case GeometryType.Line:
                        {
                            CoordinateList line_DotSpatial = new CoordinateList();
                            Line line_Teltano = feature_Teltano as Line;
                            // The first point's Z decides 2D or 3D for the whole line, and an
                            // empty Points list throws here, so the method returns null.
                            var is2d = line_Teltano.Points[0].Z.is2D();
                            foreach (var point in line_Teltano.Points)
                            {
                                if (is2d)
                                    line_DotSpatial.Add(new Coordinate(point.X, point.Y));
                                else line_DotSpatial.Add(new Coordinate(point.X, point.Y, point.Z.Value));
                            }
                            result = new LineString(line_DotSpatial);
                        }
                        break;
                    case GeometryType.Polygon:
                        {
                            var poly_DotSpatial = new CoordinateList();
                            Polygon poly_Teltano = feature_Teltano as Polygon;
                            // As with lines, the first outer point decides the dimension of the
                            // whole shell.
                            var is2d = poly_Teltano.OuterRing[0].Z.is2D();
                            foreach (var point in poly_Teltano.OuterRing)
                            {
                                if (is2d)
                                    poly_DotSpatial.Add(new Coordinate(point.X, point.Y));
                                else poly_DotSpatial.Add(new Coordinate(point.X, point.Y, point.Z.Value));
                            }
                            
                            // processando os buracos separadamente
                            var shell = new LinearRing(poly_DotSpatial);
                            // The shell-only polygon is a reference for testing each hole before
                            // the final polygon is built from the shell and the accepted holes.
                            var m_Polygon = new DotSpatial.Topology.Polygon(shell);
                            var holesCount = poly_Teltano.InnerRings.Count;
                            List<ILinearRing> mHoles = new List<ILinearRing>();
                            for (var ind_1 = 0; ind_1 < holesCount; ind_1++)
                            {
                                var ring = poly_Teltano.InnerRings[ind_1];
                                CoordinateList innerFormattedCoordinates = new CoordinateList();
                                foreach (var point in ring.Points)
                                {
                                    // Hole coordinates are taken as X and Y only, whatever the
                                    // shell's dimension.
                                    innerFormattedCoordinates.Add(new Coordinate(point.X, point.Y));
                                }

                                var firstRing_Hole = new DotSpatial.Topology.Polygon(new LinearRing(innerFormattedCoordinates));
                                // A hole disjoint from the shell is dropped, and a hole fully
                                // contained in it is kept as given. Any pair that is not disjoint
                                // intersects, so every other hole takes the second branch and is
                                // replaced by a ring from the coordinates of its intersection with
                                // the shell. Example: a hole lying half outside the shell is cut
                                // back to the part inside it.
                                if (!m_Polygon.Disjoint(firstRing_Hole))
                                {
                                    if (m_Polygon.Contains(firstRing_Hole))
                                    {
                                        mHoles.Add(new LinearRing(innerFormattedCoordinates));

                                    }
                                    else if (m_Polygon.Intersects(firstRing_Hole) || m_Polygon.Overlaps(firstRing_Hole))
                                    {
                                        // ajustando
                                        var fixedGeometry = m_Polygon.Intersection(firstRing_Hole);
                                        mHoles.Add(new LinearRing(fixedGeometry.Coordinates));
                                    }
                                }
                            }

                            // Holes keep their input order, without the dropped ones.
                            result = new DotSpatial.Topology.Polygon(shell, mHoles.ToArray());
                        }
                        break;
                    case GeometryType.MultiPolygon:
                        {
                            var multiPoly_DotSpatial = new List<DotSpatial.Topology.Polygon>();
                            MultiPolygon multiPoly_Teltano = feature_Teltano as MultiPolygon;
                            // One 2D decision, from the first outer point of the first polygon,
                            // applies to the shells of all polygons.
                            var is2d = multiPoly_Teltano.Polygons[0].OuterRing[0].Z.is2D();
                            foreach (var polygon in multiPoly_Teltano.Polygons)
                            {
                                var poly_DotSpatial = new CoordinateList();
                                foreach (var point in polygon.OuterRing)
                                {
                                    if (is2d)
                                        poly_DotSpatial.Add(new Coordinate(point.X, point.Y));
                                    else poly_DotSpatial.Add(new Coordinate(point.X, point.Y, point.Z.Value));
                                }
                                // processando os buracos separadamente
                                var shell = new LinearRing(poly_DotSpatial);
                                var m_Polygon = new DotSpatial.Topology.Polygon(shell);
                                var holesCount = polygon.InnerRings.Count;
                                List<ILinearRing> mHoles = new List<ILinearRing>();
                                for (var ind_1 = 0; ind_1 < holesCount; ind_1++)
                                {
                                    var ring = polygon.InnerRings[ind_1];
                                    CoordinateList innerFormattedCoordinates = new CoordinateList();
                                    foreach (var point in ring.Points)
                                    {
                                        innerFormattedCoordinates.Add(new Coordinate(point.X, point.Y));
                                    }

                                    var firstRing_Hole = new DotSpatial.Topology.Polygon(new LinearRing(innerFormattedCoordinates));
                                    if (!m_Polygon.Disjoint(firstRing_Hole))
                                    {
                                        if (m_Polygon.Contains(firstRing_Hole))
                                        {
                                            mHoles.Add(new LinearRing(innerFormattedCoordinates));
                                            
                                        }
                                        else if (m_Polygon.Intersects(firstRing_Hole) || m_Polygon.Overlaps(firstRing_Hole))
                                        {
                                            // ajustando
                                            var fixedGeometry = m_Polygon.Intersection(firstRing_Hole);
                                            mHoles.Add(new LinearRing(fixedGeometry.Coordinates));
                                        }
                                    }
                                }

                                // Each polygon gets the same hole filtering as the Polygon case
                                // before it joins the MultiPolygon.
                                DotSpatial.Topology.Polygon multi = new DotSpatial.Topology.Polygon(shell, mHoles.ToArray());
                                multiPoly_DotSpatial.Add(multi);
                            }

                            // Polygon order follows multiPoly_Teltano.Polygons.
                            result = new DotSpatial.Topology.MultiPolygon(multiPoly_DotSpatial.ToArray());
                        }
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static (List<Polygon> external, List<Polygon> @internal) SeparateInternalAndExternalBoundaries(this Featureset fs_Teltano){
            // Only Polygon and MultiPolygon featuresets are classified; anything else returns two
            // nulls rather than empty lists.
            if(fs_Teltano == null || (fs_Teltano.GeometryType != GeometryType.MultiPolygon && fs_Teltano.GeometryType != GeometryType.Polygon)){
                return (null, null);
            }
            List<Polygon> external_boundaries = new List<Polygon>();
            List<Polygon> internal_boundaries = new List<Polygon>();
            try
            {
                // Geometries are converted once up front, so index i here matches
                // fs_Teltano.Features[i] in the loops below; a feature that fails conversion
                // leaves null at its index.
                List<DotSpatial.Topology.Geometry> teltano_geometries = new List<DotSpatial.Topology.Geometry>();
                for (int index = 0; index < fs_Teltano.Features.Count; index++)
                    {
                        Feature feature_Teltano = fs_Teltano.GetFeature(index);
                        teltano_geometries.Add(To_DotSpatial_Geometry(feature_Teltano));
                    }
                   // listInt records the indices already added to the external list, and listExt
                   // those already added to the internal list. They keep a feature out of the same
                   // list twice, but one feature can land in both: if A contains B and B contains
                   // C, B is internal relative to A and external relative to C.
                   List<int> listInt = new List<int>();
                   List<int> listExt = new List<int>();
                   for (int index1 = 0; index1 < teltano_geometries.Count; index1++)
                   {
                     
                       DotSpatial.Topology.Geometry geometry = teltano_geometries[index1];
                       for (int index2 = 0; index2 < teltano_geometries.Count; index2++)
                       {
                           if (index2 != index1)
                           {
                               DotSpatial.Topology.Geometry other = teltano_geometries[index2];
                               // Relate gives the DE-9IM matrix. An Interior/Interior entry of
                               // dimension 2 means the two shapes share area. Interior/Exterior
                               // then tells whether this feature also has area outside the other:
                               // dimension 2 makes it external, and False, meaning it lies
                               // entirely inside, makes it internal. Example: with square B inside
                               // square A, the pair (A, B) marks A external and the pair (B, A)
                               // marks B internal.
                               IIntersectionMatrix intersectionMatrix = geometry.Relate((IGeometry)other);
                               if (intersectionMatrix.Get(LocationType.Interior, LocationType.Interior) == DimensionType.Surface)
                               {
                                   if (intersectionMatrix.Get(LocationType.Interior, LocationType.Exterior) == DimensionType.Surface && !listInt.Contains(index1))
                                   {
                                       // Each part of a multi-part geometry becomes its own
                                       // Polygon with only its exterior ring. Holes of the source
                                       // are not carried over, and every part gets the source
                                       // feature's Attributes.
                                       for (int part = 0; part < geometry.NumGeometries; part++)
                                           external_boundaries.Add(new Teltano.GeoAPI.Polygon()
                                           {
                                               Attributes = fs_Teltano.Features[index1].Attributes,
                                               OuterRing = ((geometry.GetBasicGeometryN(part) as DotSpatial.Topology.Polygon).ExteriorRing.Coordinates).ToPoint()
                                           });
                                       listInt.Add(index1);
                                   }
                                   else if (intersectionMatrix.Get(LocationType.Interior, LocationType.Exterior) == DimensionType.False && !listExt.Contains(index1))
                                   {
                                       for (int part = 0; part < geometry.NumGeometries; part++)
                                           internal_boundaries.Add(new Teltano.GeoAPI.Polygon()
                                           {
                                               Attributes = fs_Teltano.Features[index1].Attributes,
                                               OuterRing = ((geometry.GetBasicGeometryN(part) as DotSpatial.Topology.Polygon).ExteriorRing.Coordinates).ToPoint()
                                           });
                                       listExt.Add(index1);
                                   }
                               }
                           }
                       }
                       // A feature that overlaps no other feature with area is a field of its own.
                       if (!listInt.Contains(index1) && !listExt.Contains(index1))
                       {
                           // Same per-part expansion as above, for features that matched no other
                           // feature.
                           for (int part = 0; part < geometry.NumGeometries; part++)
                               external_boundaries.Add(new Teltano.GeoAPI.Polygon()
                               {
                                   Attributes = fs_Teltano.Features[index1].Attributes,
                                   OuterRing = ((geometry.GetBasicGeometryN(part) as DotSpatial.Topology.Polygon).ExteriorRing.Coordinates).ToPoint()
                               });
                       }

                   }

            }
            catch (Exception)
            {
                
            }
            // Exceptions are swallowed, so the lists returned may hold only the features
            // classified before the failure.
            return (external_boundaries, internal_boundaries);
        }

        /// <summary>
        ///  Extenção para Featureset. Cria um MultiPolygon a partir de um featureset MultiPolygon::Polygon
        /// </summary>
        /// <param name="fs_Teltano">
        ///     Polygon features
        /// </param>
        public static MultiPolygon CreateMultiPolygon(this Featureset fs_Teltano)
        {
            // Invalid input returns null, while a valid set with no external polygon throws
            // further below.
            if(fs_Teltano == null || (fs_Teltano.GeometryType != GeometryType.MultiPolygon && fs_Teltano.GeometryType != GeometryType.Polygon))
            {
                return null;
            }

            MultiPolygon multiPolygon_Teltano = new MultiPolygon();
            try
            {
                List<DotSpatial.Topology.Geometry> teltano_geometries = new List<DotSpatial.Topology.Geometry>();
                for (int index = 0; index < fs_Teltano.Features.Count; index++)
                    {
                        Feature feature_Teltano = fs_Teltano.GetFeature(index);
                        teltano_geometries.Add(To_DotSpatial_Geometry(feature_Teltano));
                    }
                    List<Polygon> external_boundaries = new List<Polygon>();
                    List<Polygon> internal_boundaries = new List<Polygon>();

                    (external_boundaries, internal_boundaries) = SeparateInternalAndExternalBoundaries(fs_Teltano);

                    // Each internal boundary is attached as a hole to every external polygon
                    // that contains it. The Ring reuses the internal
                    // polygon's point list instead of a copy.
                    foreach (Polygon external_polygon in external_boundaries)
                    {
                        // When internal boundaries exist, the external polygon's InnerRings is
                        // replaced by a new list of the ones it contains, even if that list ends
                        // up empty. When there are none at all, InnerRings is left as constructed.
                        if(internal_boundaries.Count > 0){
                            List<Ring> inner_rings = new List<Ring>();
                            foreach(Polygon interior_ring in internal_boundaries){
                                // Both polygons are converted again for each pair, so the work
                                // grows with the number of externals times the number of
                                // internals, and an internal polygon inside two externals becomes
                                // a hole of both.
                                if (!To_DotSpatial_Geometry(external_polygon).Contains(To_DotSpatial_Geometry(interior_ring)))
                                    continue;
                                var r = new Ring(){
                                    Points = interior_ring.OuterRing
                                };
                                inner_rings.Add(r);
                            }
                            external_polygon.InnerRings = inner_rings;
                        }

                        multiPolygon_Teltano.Polygons.Add(external_polygon);
                    }
                    // No external boundary means the result has no polygons, which raises an
                    // exception.
                    if(multiPolygon_Teltano.Polygons.Count == 0)
                    {
                        throw new Exception();
                    }

            }
            catch(Exception e){
                
                // Exceptions, including the one raised for an empty result, propagate to the
                // caller instead of becoming null as in the conversion methods above.
                throw e;
            }


            return multiPolygon_Teltano;
        }

        public static Field CreateMultiPolygonField(this Featureset fs_Teltano)
        {
            if(fs_Teltano == null || (fs_Teltano.GeometryType != GeometryType.MultiPolygon && fs_Teltano.GeometryType != GeometryType.Polygon))
            {
                return null;
            }
            // Client, farm and field names start empty, and only Boundaries is filled below.
            Field outputField = new Field(){
                ClientName = "",
                FarmName = "",
                FieldName = ""
            };

            try
            {
                
                List<DotSpatial.Topology.Geometry> teltano_geometries = new List<DotSpatial.Topology.Geometry>();
                for (int index = 0; index < fs_Teltano.Features.Count; index++)
                {
                    Feature feature_Teltano = fs_Teltano.GetFeature(index);
                    teltano_geometries.Add(To_DotSpatial_Geometry(feature_Teltano));
                }
                List<Polygon> external_boundaries = new List<Polygon>();
                List<Polygon> internal_boundaries = new List<Polygon>();
                
                (external_boundaries, internal_boundaries) = SeparateInternalAndExternalBoundaries(fs_Teltano);
                
                List<Boundary> exterior_boundaries = new List<Boundary>();
                foreach(Polygon ext in external_boundaries)
                {
                    // Boundary Points take the polygon's OuterRing list, and every exterior
                    // boundary gets the fixed name EXT.
                    var ext_b = new Boundary(){
                        Type = Boundary.BoundaryType.Exterior,
                        Points = ext.OuterRing,
                        Name = "EXT"
                    };
                    var rate_attr = ext.GetAttribute("RATE");
                    if(rate_attr != null)
                    {
                        ext_b.Rate = Convert.ToDouble(rate_attr.Value);
                    }
                    exterior_boundaries.Add(ext_b);
                }

                List<Boundary> inner_boundaries = new List<Boundary>();

                foreach(Polygon innr in internal_boundaries)
                {
                    // Interior boundaries are named INT and marked not passable; their rate comes
                    // from RATE in the same way.
                    var int_b = new Boundary(){
                        Type = Boundary.BoundaryType.Interior,
                        Points = innr.OuterRing,
                        Name = "INT",
                        Passable = false
                    };
                    var rate_attr = innr.GetAttribute("RATE");
                    if(rate_attr != null)
                    {
                        int_b.Rate = Convert.ToDouble(rate_attr.Value);
                    }
                    inner_boundaries.Add(int_b);
                }
                
                // Boundaries lists the exterior boundaries first and the interior ones after them,
                // each group in classification order.
                outputField.Boundaries.AddRange(exterior_boundaries);
                outputField.Boundaries.AddRange(inner_boundaries);

            }
            catch(Exception e){
                
                // As in CreateMultiPolygon, failures reach the caller rather than returning null.
                throw e;
            }


            return outputField;
        }

        public static DotSpatial.Topology.Geometry To_DotSpatial_MultiGeometry(this List<object> features_Teltano)
        {
            // A null or empty list returns null before any element is inspected.
            if (features_Teltano == null || features_Teltano.Count == 0)
                return null;
            try
            {
                DotSpatial.Topology.Geometry result = null;
                // Only the first element's GeometryType is read, through dynamic. If it is Line,
                // every element is cast to Line; otherwise result stays null. An element that is
                // not a Line makes the cast null, the conversion throws, and the method returns
                // null.
                if ((GeometryType)((dynamic)features_Teltano[0]).GeometryType == GeometryType.Line)
                {
                    List<LineString> mLines = new List<LineString>();
                    for (int index = 0; index< features_Teltano.Count; index++)
                    {
                        Line line_Teltano = features_Teltano[index] as Line;
                        CoordinateList line_DotSpatial = new CoordinateList();
                        // 2D is decided for each line separately from its first point.
                        var is2d = line_Teltano.Points[0].Z.is2D();
                        foreach (var point in line_Teltano.Points)
                        {
                            if (is2d)
                                line_DotSpatial.Add(new Coordinate(point.X, point.Y));
                            else line_DotSpatial.Add(new Coordinate(point.X, point.Y, point.Z.Value));
                        }
                        LineString gg = new LineString(line_DotSpatial);
                        mLines.Add(gg);
                    }
                    IBasicLineString[] mls = mLines.ToArray();
                    // Lines keep their list order inside the MultiLineString.
                    result = new MultiLineString(mls);
                }
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static List<DotSpatial.Topology.Geometry> SeparateHoles(this Feature feature_Teltano)
        {
            if (feature_Teltano == null)
                return null;
            try
            {
                // The list collects one geometry per touching hole for a Polygon, or one per
                // polygon for a MultiPolygon.
                List<DotSpatial.Topology.Geometry> result = new List<DotSpatial.Topology.Geometry>();
                switch (feature_Teltano.GeometryType)
                {
                    case GeometryType.Polygon:
                        {
                            Polygon poly_Teltano = feature_Teltano as Polygon;
                            var is2d = poly_Teltano.OuterRing[0].Z.is2D();
                            var poly_DotSpatial = new CoordinateList();
                            foreach (var point in poly_Teltano.OuterRing)
                            {
                                if (is2d)
                                    poly_DotSpatial.Add(new Coordinate(point.X, point.Y));
                                else poly_DotSpatial.Add(new Coordinate(point.X, point.Y, point.Z.Value));
                            }

                            // In the Polygon case, each hole that touches the shell adds a Polygon
                            // built from the coordinates of the hole's intersection with the
                            // shell. Disjoint holes add nothing, so a polygon without holes gives
                            // an empty list.
                            var outterRing = new DotSpatial.Topology.Polygon(new LinearRing(poly_DotSpatial));
                            
                            // processando os buracos separadamente
                            var holesCount = poly_Teltano.InnerRings.Count;
                            for (var ind_1 = 0; ind_1 < holesCount; ind_1++)
                            {
                                var ring = poly_Teltano.InnerRings[ind_1];
                                var innerFormattedCoordinates = new CoordinateList();
                                foreach (var point in ring.Points)
                                {
                                    // Unlike To_DotSpatial_Geometry, hole coordinates here follow
                                    // the shell's 2D decision.
                                    if (is2d)
                                        innerFormattedCoordinates.Add(new Coordinate(point.X, point.Y));
                                    else innerFormattedCoordinates.Add(new Coordinate(point.X, point.Y, point.Z.Value));
                                }

                                var holeRing = new DotSpatial.Topology.Polygon(new LinearRing(innerFormattedCoordinates));

                                if (!outterRing.Disjoint(holeRing))
                                {
                                    DotSpatial.Topology.Polygon difference = new DotSpatial.Topology.Polygon(outterRing.Intersection(holeRing).Coordinates);
                                    result.Add(difference);
                                }



                            }

                            return result;
                        }
                        
                    case GeometryType.MultiPolygon:
                        {
                            MultiPolygon multiPoly_Teltano = feature_Teltano as MultiPolygon;
                            // One 2D decision, from the first polygon's first outer point, applies
                            // to every polygon and hole.
                            var is2d = multiPoly_Teltano.Polygons[0].OuterRing[0].Z.is2D();
                            foreach (var polygon in multiPoly_Teltano.Polygons)
                            {
                                var poly_DotSpatial = new CoordinateList();
                                foreach (var point in polygon.OuterRing)
                                {
                                    if (is2d)
                                        poly_DotSpatial.Add(new Coordinate(point.X, point.Y));
                                    else poly_DotSpatial.Add(new Coordinate(point.X, point.Y, point.Z.Value));

                                }
                                var outterRing = new LinearRing(poly_DotSpatial);

                                var outterPoly = new DotSpatial.Topology.Polygon(outterRing);
                                // firstIndex marks where this polygon's entries begin, so they can
                                // be trimmed after the hole loop.
                                var firstIndex = result.Count;
                                
                                // processando os buracos separadamente
                                var holesCount = polygon.InnerRings.Count;
                                for (var ind_1 = 0; ind_1 < holesCount; ind_1++)
                                {
                                    var ring = polygon.InnerRings[ind_1];
                                    var innerFormattedCoordinates = new CoordinateList();
                                    foreach (var point in ring.Points)
                                    {
                                        if (is2d)
                                            innerFormattedCoordinates.Add(new Coordinate(point.X, point.Y));
                                        else innerFormattedCoordinates.Add(new Coordinate(point.X, point.Y, point.Z.Value));
                                    }
                                     var innerRing = new LinearRing(innerFormattedCoordinates);
                                    var holeRing = new DotSpatial.Topology.Polygon(innerRing);

                                    // calculando o Symmetric Difference e 'Non Overlapping Area' que da a área dos buracos
                                    if (!outterPoly.Disjoint(holeRing))
                                    {
                                        // Each touching hole replaces outterPoly with its
                                        // symmetric difference against the hole's ring, so each
                                        // later hole works on the result of the earlier ones.
                                        DotSpatial.Topology.Polygon difference = new DotSpatial.Topology.Polygon(outterPoly.SymmetricDifference(innerRing).Coordinates);
                                        result.Add(difference);
                                        outterPoly = difference ;
                                    }


                                }
                                
                                // For each polygon only its last difference is kept, then
                                // intersected with the original outer ring, giving one geometry
                                // per polygon. A polygon with no touching holes keeps its shell.
                                result.RemoveRange(firstIndex, result.Count - firstIndex);
                                var differences = outterPoly.Intersection(new DotSpatial.Topology.Polygon(outterRing));
                                result.Add(new DotSpatial.Topology.Polygon(differences.Coordinates));
                            }

                            return result;
                        }
                }
            }
            catch (Exception)
            {
                return null;
            }

            // Types other than Polygon and MultiPolygon fall out of the switch and return null,
            // the same value as a failure.
            return null;
        }


        /// <summary>
        /// Mapping used when reading: Point and MultiPoint both give Point, Polygon always gives
        /// MultiPolygon, and anything else gives Unspecified. Calls that pass only the feature type
        /// bind to this overload, not the next one.
        /// </summary>
        public static GeometryType GetGeoType(this DotSpatial.Topology.FeatureType geometryType)
        {
            GeometryType gType = GeometryType.Unspecified;
            switch (geometryType)
            {
                case DotSpatial.Topology.FeatureType.Point:
                case DotSpatial.Topology.FeatureType.MultiPoint:
                    gType = GeometryType.Point;
                    break;
                case DotSpatial.Topology.FeatureType.Line:
                    gType = GeometryType.Line;
                    break;
                case DotSpatial.Topology.FeatureType.Polygon:
                    gType = GeometryType.MultiPolygon;
                    break;
            }

            return gType;
        }

        /// <summary>
        /// Reached only when the flag is passed explicitly. Polygon gives Polygon unless
        /// multiPolygon is true, and MultiPoint is not handled here, so it gives Unspecified.
        /// </summary>
        public static GeometryType GetGeoType(this DotSpatial.Topology.FeatureType geometryType, bool multiPolygon= false)
        {
            GeometryType gType = GeometryType.Unspecified;
            switch (geometryType)
            {
                case DotSpatial.Topology.FeatureType.Point:
                    gType = GeometryType.Point;
                    break;
                case DotSpatial.Topology.FeatureType.Line:
                    gType = GeometryType.Line;
                    break;
                case DotSpatial.Topology.FeatureType.Polygon:
                    if(!multiPolygon)
                        gType = GeometryType.Polygon;
                    else
                        gType = GeometryType.MultiPolygon;
                    break;
            }

            return gType;
        }

        /// <summary>
        /// Reverse mapping: both Polygon and MultiPolygon give DotSpatial's Polygon feature type,
        /// so a round trip through the one-argument GetGeoType turns Polygon into MultiPolygon.
        /// </summary>
        public static DotSpatial.Topology.FeatureType GetGeoType(this GeometryType geometryType)
        {
            DotSpatial.Topology.FeatureType gType = DotSpatial.Topology.FeatureType.Unspecified;
            switch (geometryType)
            {
                case GeometryType.Point:
                    gType = DotSpatial.Topology.FeatureType.Point;
                    break;
                case GeometryType.Line:
                    gType = DotSpatial.Topology.FeatureType.Line;
                    break;
                case GeometryType.Polygon:
                    gType = DotSpatial.Topology.FeatureType.Polygon;
                    break;
                case GeometryType.MultiPolygon:
                    gType = DotSpatial.Topology.FeatureType.Polygon;
                    break;
            }

            return gType;
        }

        public static bool CopyColumns(this Featureset fs_in, DotSpatial.Data.FeatureSet fs_out)
        {
            if (fs_in == null)
                return false;
            if (fs_in.Features.Count == 0)
                return false;

            List<Attribute> attributes = new List<Attribute>();

            // Columns come from the first feature only; later features are not consulted. A
            // feature type outside the four cases leaves the list empty, and the method returns
            // false.
            Teltano.GeoAPI.Feature firstFeature = fs_in.GetFeature(0);
            var firstFeatureType = firstFeature.GeometryType;
            switch (firstFeatureType)
            {
                case GeometryType.Point:
                    attributes = (firstFeature as Point).Attributes;
                    break;
                case GeometryType.Line:
                    attributes = (firstFeature as Line).Attributes;
                    break;
                case GeometryType.Polygon:
                    attributes = (firstFeature as Polygon).Attributes;
                    break;
                    case GeometryType.MultiPolygon:
                    attributes = (firstFeature as MultiPolygon).Attributes;
                    break;
            }
            try
            {
                foreach (var attribute in attributes)
                {
                    // The attribute's Name is rewritten in place on the first feature, so it keeps
                    // the validated name after the call.
                    attribute.Name = attribute.Name.ValidateString("_", null);
                    // FEATID in any letter case becomes the column Feat_ID. The column type is the
                    // runtime type of the first feature's value. An exception here, for example
                    // from a duplicate column name, returns false, and the columns added before it
                    // stay in fs_out.
                    if(attribute.Name.ToUpperInvariant() != "FEATID")
                        fs_out.DataTable.Columns.Add(new DataColumn(attribute.Name, attribute.Value.GetType()));
                    else
                        fs_out.DataTable.Columns.Add(new DataColumn("Feat_ID", attribute.Value.GetType()));
                }
            }
            catch 
            {
                return false;
            }
            // Returns true only when at least one column was added without an error.
            if (attributes.Count > 0)
                return true;
            return false;
        }
        public static List<Attribute> CopyColumns(this DotSpatial.Data.IFeatureSet fs_DotSpatial)
        {
            // Returns type-only attributes named after the validated column names. Null input or a
            // table with no columns gives an empty list, never null.
            List<Attribute> listDatabase = new List<Attribute>();
            if (fs_DotSpatial == null)
                return listDatabase;
            if (fs_DotSpatial.DataTable.Columns.Count == 0)
                return listDatabase;

            foreach (DataColumn attributeName in fs_DotSpatial.DataTable.Columns)
            {
                var attribName = attributeName.ColumnName.ValidateString("_", null);
                listDatabase.Add(new Attribute(attribName, attributeName.DataType));
            }
            return listDatabase;
        }
        #endregion

        #region Metodos Internos
        // conecta talhoes com endereço de coordenada de GPS
        public static List<FieldData.Point> conecta_talhoes2(List<List<FieldData.Point>> LTAL)
        {
            // Each point list becomes the outer ring of a one-polygon MultiPolygon, which
            // To_DotSpatial_Geometry converts and which is then wrapped in a DotSpatial
            // MultiPolygon for conecta_talhoes.
            List<DotSpatial.Topology.MultiPolygon> talhoes = new List<DotSpatial.Topology.MultiPolygon>();
            foreach (var talhao in LTAL){

                MultiPolygon talhao_Teltano = new MultiPolygon()
                {
                    
                    Polygons = new List<Polygon>()
                    {
                        new Polygon()
                        {
                            OuterRing = talhao
                        }
                    }
                };
                
                talhoes.Add(new DotSpatial.Topology.MultiPolygon(To_DotSpatial_Geometry(talhao_Teltano)));
            }
            
            // The coordinates of the joined geometry come back as FieldData points through
            // ToPoint.
            return conecta_talhoes(talhoes).Coordinates.ToPoint();
        }

        // conecta talhoes com endereço de coordenada de GPS
        public static IGeometry conecta_talhoes(List<DotSpatial.Topology.MultiPolygon> LTAL)
        {
            if (LTAL == null || LTAL.Count == 0)
                return null;

            // The buffer width is 0.00001, or 0.0000000001 when
            // CoordinateSystemConversion.IsLatLong accepts the first coordinate of the first
            // geometry; only that one coordinate is tested.
            double Distmin = 0.00001;
            if (CoordinateSystemConversion.IsLatLong(LTAL[0].Coordinates[0].X, LTAL[0].Coordinates[0].Y))
            {
                Distmin = 0.0000000001;
            }
            // The first geometry seeds the result and is removed from the list. The caller's list
            // is consumed and is empty when the loop ends.
            IGeometry r = LTAL[0];
            LTAL.RemoveAt(0);

            // Greedy joining: each round picks the remaining geometry nearest to everything joined
            // so far, not to the one added last. Example: with A first, B near A, and C near B but
            // far from A, B is joined first, and C is then measured against A and B together.
            while (LTAL.Count > 0)
            {
                var Dist = Double.MaxValue;
                var ind = -1;
                DotSpatial.Topology.Coordinate[] PulaADst = new DotSpatial.Topology.Coordinate[2];

                for (int i = 0; i < LTAL.Count; i++)
                {
                    var tal = LTAL[i];
                    var ret = DistaGeom(r, tal);
                    double dr = ret.Item1;
                    // A strict < keeps the first of several equally distant candidates.
                    if (dr < Dist)
                    {
                        ind = i;
                        PulaADst = new[] { ret.Item2, ret.Item3 };
                        Dist = dr;

                    }
                }
                try
                {
                    if (ind > -1)
                    {
                        // The join unions a square-capped buffer of the segment between the two
                        // chosen vertices with a buffer of the chosen geometry, both Distmin wide,
                        // so the result forms one connected shape.
                        r = ((DotSpatial.Topology.Geometry)r
                                        .Union(new LineString(PulaADst).Buffer(Distmin, BufferStyle.CapSquare)))
                                        .Union(LTAL[ind].Buffer(Distmin)
                                            );

                        LTAL.RemoveAt(ind);

                    }

                }
                catch
                {
                    // A failed union still removes the candidate, so the loop moves on and that
                    // geometry is left out of the result.
                    LTAL.RemoveAt(ind);
                    // só para não encher minha aplicação de excesões que num impactam no retorno do método
                }
            }
            return r;
        }


        public static (Double Dist, DotSpatial.Topology.Coordinate Ponto1, DotSpatial.Topology.Coordinate Ponto2) DistaGeom(IGeometry geo1, IGeometry geo2)
        {

            // Dist comes from Distance, the true geometric gap, which may fall between vertices.
            // The two points are the nearest pair of vertices found by closestPoints, so the
            // segment drawn in conecta_talhoes joins vertices.
            var d = geo1.Distance(geo2);
            var l = closestPoints(geo1, geo2);

            return (Dist: d, Ponto1: l[0], Ponto2: l[1]);
        }

        public static List<Coordinate> closestPoints(IGeometry geo1, IGeometry geo2)
        {

            // Every vertex of geo2 is compared with every vertex of geo1, so the cost is the
            // product of their vertex counts. The geo1 vertex is returned first and the geo2
            // vertex second, and if geo1 has no coordinates both are null.
            var g1 = geo1.Coordinates;
            var cc = -1;
            var jj = -1;
            var dd = 999999999.0;
            var ddg2 = 999999999.0;

            DotSpatial.Topology.Coordinate ccG1 = null;
            DotSpatial.Topology.Coordinate ccG2 = null;
            if (g1.Count > 0)
            {
                for (int I = 0; I < geo2.Coordinates.Count; I++)
                {
                    var g2 = geo2.Coordinates[I];
                cc = ClosestPoint(g2, g1, out ddg2);

                // A strict < keeps the earliest geo2 vertex among equal distances.
                if (ddg2 < dd)
                {
                    dd = ddg2;
                    jj = cc;
                    ccG2 = g2;

                }
                }
                ccG1 = g1[jj];
         
            }

            return new List<Coordinate>() { ccG1, ccG2 };

        }

        // calcula o ponto mais próximo de um conjunto de pontos a partir de uma coordenada base.
        public static int ClosestPoint(DotSpatial.Topology.Coordinate ponto, IList<DotSpatial.Topology.Coordinate> LCoords, out double distancia)
        {
            // Uses plain X/Y Euclidean distance, ignoring Z and the coordinate system. Example:
            // from (0, 0) over [(3, 4), (1, 1)] the distances are 5 and about 1.414, so index 1 is
            // returned with distancia about 1.414. An empty list returns -1 with distancia
            // 9999999999.0, and only distances below 999999999.0 can be selected.
            double orix = ponto.X;
            double oriy = ponto.Y;

            int res = -1;
            double mindist = 999999999.0;
            distancia = 9999999999.0;
            for (int i = 0; i < LCoords.Count; i++)
            {
                var c = LCoords[i];
                var X = c.X;
                var Y = c.Y;

                var d = Math.Sqrt(Math.Pow(X - orix, 2) + Math.Pow(Y - oriy, 2)); // calcula a distância Euclidiana

                // A strict < returns the first index among equally close coordinates.
                if (d < mindist)
                {
                    mindist = d; // distancia minima atual
                    res = i; // coordenada do ponto com a distância mínima;
                    distancia = d;
                }
            }

            return res;
        }


        private static double CalculaAngulo(DotSpatial.Topology.Coordinate P1, DotSpatial.Topology.Coordinate P2)
        {
            // The direction from P1 to P2 comes from Math.Atan2 on dy and dx and is passed through
            // rad2deg. A negative result gets 360 added, and deg2rad converts it back before
            // returning.
            var dy = P2.Y - P1.Y;
            var dx = P2.X - P1.X;
            double radianos = Math.Atan2(dy, dx);

            double graus = radianos.rad2deg();
            if (graus < 0)
            {
                graus += 360.0;
            }

            return graus.deg2rad();
        }

        #endregion
    }
}
