// Stand-in for the old NetTopologySuite.IO.ShapeFile writer (not served): the members that
// 038_TeltanoShapefile calls, writing .shp, .shx and .dbf through NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using EsriShapefile = NetTopologySuite.IO.Esri.Shapefile;

namespace NetTopologySuite.IO
{
    /// <summary>The .dbf columns: one field an attribute, typed after its value.</summary>
    public class DbaseFileHeader
    {
        internal readonly List<(string Attribute, Type Type)> Fields = new List<(string, Type)>();
        internal Encoding Encoding;
    }

    public class ShapefileDataWriter
    {
        private readonly string _fileName;
        private readonly Encoding _encoding;

        /// <summary>The shapefile to write (with or without .shp); the geometry factory is not needed to write.</summary>
        public ShapefileDataWriter(string fileName, GeometryFactory geometryFactory, Encoding encoding)
        {
            _fileName = Path.ChangeExtension(fileName, ".shp");
            _encoding = encoding;
        }

        public DbaseFileHeader Header { get; set; }

        /// <summary>The header for count records with the attributes of the feature given; a missing value makes a text field.</summary>
        public static DbaseFileHeader GetHeader(IFeature feature, int count, Encoding encoding)
        {
            var header = new DbaseFileHeader { Encoding = encoding };
            foreach (var name in feature.Attributes.GetNames())
                header.Fields.Add((name, feature.Attributes[name]?.GetType() ?? typeof(string)));
            return header;
        }

        /// <summary>Writes the features, in the shape type of the first one's geometry. A .dbf field name keeps its first 10 characters.</summary>
        public void Write(IEnumerable<IFeature> features)
        {
            var list = features.ToList();
            var fields = Header.Fields.Select(f => DbfField.Create(f.Attribute.Length > 10 ? f.Attribute.Substring(0, 10) : f.Attribute,
                Type.GetTypeCode(f.Type) == TypeCode.Object ? typeof(string) : f.Type)).ToArray();
            var options = new ShapefileWriterOptions(EsriShapefile.GetShapeType(list[0].Geometry), fields) { Encoding = Header.Encoding ?? _encoding };
            using (var writer = EsriShapefile.OpenWrite(_fileName, options))
            {
                foreach (var feature in list)
                {
                    writer.Geometry = feature.Geometry;
                    for (var i = 0; i < fields.Length; i++)
                    {
                        var name = Header.Fields[i].Attribute;
                        writer.Fields[i].Value = ValueFor(writer.Fields[i], feature.Attributes?.Exists(name) == true ? feature.Attributes[name] : null);
                    }
                    writer.Write();
                }
            }
        }

        /// <summary>The value in the field's own type (features after the first may hold another numeric type).</summary>
        private static object ValueFor(DbfField field, object value)
        {
            if (value == null) return null;
            switch (field)
            {
                case DbfCharacterField _: return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                case DbfLogicalField _: return Convert.ToBoolean(value);
                case DbfDateField _: return Convert.ToDateTime(value);
                case DbfNumericInt32Field _: return Convert.ToInt32(value);
                case DbfNumericInt64Field _: return Convert.ToInt64(value);
                case DbfNumericDecimalField _: return Convert.ToDecimal(value);
                default: return Convert.ToDouble(value);
            }
        }
    }

    public static class ShapefileWriter
    {
        /// <summary>
        /// Writes the geometries as one shapefile, in the shape type of the first one. The .dbf is
        /// written in any case, with the writer's record number field (writeDummyDbf is not needed).
        /// </summary>
        public static void WriteGeometryCollection(string fileName, GeometryCollection geometries, bool writeDummyDbf)
        {
            var features = geometries.Geometries.Select(g => (IFeature)new Feature(g, null));
            EsriShapefile.WriteAllFeatures(features, Path.ChangeExtension(fileName, ".shp"));
        }
    }
}
