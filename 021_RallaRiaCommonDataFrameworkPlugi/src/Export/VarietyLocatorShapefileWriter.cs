/*
 * Writes a variety locator as a polygon shapefile, with one record per exterior ring, and returns
 * the generated base name. Write gets a writer from the factory with a fixed set of DBF columns
 * and walks the locator's polygons. For each exterior it looks up the variety whose ShapeLookupId
 * matches, fills the product, crop, client, farm, field and year attributes, and builds a shape
 * from the exterior plus the interiors the ring calculator places inside it. After all shapes are
 * appended, the WGS 1984 projection text is written and then the writer is marked complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.CoreData;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.Mappers;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using VarietyInfo = RallaRia.CommonDataFramework.ObjectModel.Setup.VarietyInfo;
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public class VarietyLocatorShapefileWriter : IVarietyLocatorShapefileWriter
    {
        private readonly IRingCalculator _ringCalculator;
        private readonly IVarietyLocatorClientFarmFieldMapper _varietyLocatorClientFarmFieldMapper;
        private readonly IShapefileWriterFactory _shapefileWriterFactory;

        /// <summary>
        /// Each name stays within the ten-character DBF field-name limit. Every key set in Write
        /// must match a column added in GetDbfColumns.
        /// </summary>
        private const string ColumnProductErid = "PRDCT_ERID";
        private const string ColumnProductName = "PRDCT_NAME";
        private const string ColumnInputType = "INPUT_TYPE";
        private const string ColumnCropId = "CROP_ID";
        private const string ColumnClient = "CLIENT";
        private const string ColumnClientErid = "CLNT_ERID";
        private const string ColumnFarm = "FARM";
        private const string ColumnFarmErid = "FARM_ERID";
        private const string ColumnField = "FIELD";
        private const string ColumnFieldErid = "FIELD_ERID";
        private const string ColumnYear = "YEAR";


        public VarietyLocatorShapefileWriter()
            : this(
                new RingCalculator(),
                new VarietyLocatorClientFarmFieldMapper(),
                new ShapefileWriterFactory())
        {
        }

        /// <summary>
        /// WKT text for a geographic WGS 1984 system, passed to WriteProjection once per file; it
        /// describes the raw latitude and longitude values copied into each part.
        /// </summary>
        private readonly string _prjContents = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";

        public VarietyLocatorShapefileWriter(IRingCalculator ringCalculator,
             IVarietyLocatorClientFarmFieldMapper varietyLocatorClientFarmFieldMapper,
            IShapefileWriterFactory shapefileWriterFactory)
        {
            _ringCalculator = ringCalculator;
            _varietyLocatorClientFarmFieldMapper = varietyLocatorClientFarmFieldMapper;
            _shapefileWriterFactory = shapefileWriterFactory;
        }

        public string Write(VarietyLocator varietyLocator, string exportDirectory)
        {
            // The name is the Id's hash as eight lower-case hex digits. A hash of 255 gives
            // 000000ff, and a hash of -1 gives ffffffff.
            var shapeName = varietyLocator.Id.GetHashCode().ToString("X8").ToLower();
            var path = Path.Combine(exportDirectory, shapeName);

            // Columns are fixed when the writer is created, so every record appended later uses
            // keys from this set.
            var writer = _shapefileWriterFactory.Create(path, GetDbfColumns(), ShapeType.Polygon);

            foreach (var geometry in varietyLocator.GeometryCollection)
            {
                // Geometries whose shape is not a Polygon are skipped and produce no record.
                var polygon = geometry.Shape as Polygon;
                if (polygon == null)
                {
                    continue;
                }

                // Each exterior ring becomes its own record, so a polygon with two exteriors
                // yields two records.
                foreach (var exterior in polygon.Exteriors)
                {
                    // First throws InvalidOperationException when no variety has a ShapeLookupId
                    // equal to the exterior's Id, which stops the whole write.
                    var variety = varietyLocator.Varieties.First(v => v.ShapeLookupId == exterior.Id);
                    var dbfValues = new Dictionary<string, object>();
                    // The 38-character ERID columns fit the length of a braced "B"-form Guid
                    // string.
                    dbfValues[ColumnProductErid] = variety.Variety.Id.ToString("B");
                    dbfValues[ColumnProductName] = variety.Variety.Name;
                    dbfValues[ColumnInputType] = 1d; // For all productArea Shapefiles the Input Type is 1.
                    // Numeric columns receive double values, including the crop Id.
                    dbfValues[ColumnCropId] = (double)variety.Variety.Crop.Id;
                    // The result depends only on the locator's tagged entity, so every record in
                    // the file gets the same client, farm and field values.
                    var namePairs = _varietyLocatorClientFarmFieldMapper.GetClientFarmFieldPairs(varietyLocator.TaggedEntity);

                    // Null or empty names and ids are written as empty strings, so each record
                    // carries a value for every column.
                    if (!String.IsNullOrEmpty(namePairs.ClientName))
                    {
                        dbfValues[ColumnClient] = namePairs.ClientName;
                    }
                    else
                    {
                        dbfValues[ColumnClient] = String.Empty;
                    }

                    if (!String.IsNullOrEmpty(namePairs.ClientId))
                    {
                        dbfValues[ColumnClientErid] = namePairs.ClientId;
                    }
                    else
                    {
                        dbfValues[ColumnClientErid] = String.Empty;
                    }

                    if (!String.IsNullOrEmpty(namePairs.FarmName))
                    {
                        dbfValues[ColumnFarm] = namePairs.FarmName;
                    }
                    else
                    {
                        dbfValues[ColumnFarm] = String.Empty;
                    }

                    if (!String.IsNullOrEmpty(namePairs.FarmId))
                    {
                        dbfValues[ColumnFarmErid] = namePairs.FarmId;
                    }
                    else
                    {
                        dbfValues[ColumnFarmErid] = String.Empty;
                    }

                    if (!String.IsNullOrEmpty(namePairs.FieldName))
                    {
                        dbfValues[ColumnField] = namePairs.FieldName;
                    }
                    else
                    {
                        dbfValues[ColumnField] = String.Empty;
                    }

                    if (!String.IsNullOrEmpty(namePairs.FieldId))
                    {
                        dbfValues[ColumnFieldErid] = namePairs.FieldId;
                    }
                    else
                    {
                        dbfValues[ColumnFieldErid] = String.Empty;
                    }
                    // The year comes from the local clock at export time, not from the locator.
                    dbfValues[ColumnYear] = (double)DateTime.Now.Year;

                    // Every record reuses the locator's overall bounding box rather than one
                    // computed from its own rings.
                    var shape = new ShapeModel
                    {
                        Parts = new List<PartModel>(),
                        ShapeType = ShapeType.Polygon,
                        Box = MapMbr(varietyLocator.Mbr),
                    };

                    // The exterior part is added first and flagged as exterior; its holes follow
                    // it.
                    AddMultiPointToShapeModel(exterior, shape, true);
                    foreach (var interior in polygon.Interiors)
                    {
                        // Only interiors the ring calculator places inside this exterior become
                        // holes of this record. With several exteriors, each interior is tested
                        // against each one.
                        if (_ringCalculator.DoesExteriorContainInterior(exterior, interior))
                        {
                            AddMultiPointToShapeModel(interior, shape, false);
                        }
                    }

                    writer.AppendShape(shape, dbfValues);
                }
            }


            // The projection is written after all shapes, and MarkComplete is the last call on the
            // writer.
            writer.WriteProjection(_prjContents);
            writer.MarkComplete();

            return shapeName;
        }

        /// <summary>
        /// A null MBR gives a default BoundingBox. Otherwise the north and east SourceValues form
        /// the max point, and the south and west SourceValues the min point.
        /// </summary>
        private BoundingBox MapMbr(MBR mbr)
        {
            if (mbr == null)
            {
                return new BoundingBox();
            }

            return new BoundingBox
            {
                MaxPoint = new PointModel
                {
                    Latitude = mbr.North.SourceValue,
                    Longitude = mbr.East.SourceValue,
                },
                MinPoint = new PointModel
                {
                    Latitude = mbr.South.SourceValue,
                    Longitude = mbr.West.SourceValue,
                }
            };

        }

        /// <summary>
        /// Copies a ring's points in order into a new part flagged exterior or interior, then
        /// appends it, so part order follows call order.
        /// </summary>
        private void AddMultiPointToShapeModel(MultiPoint multiPoint, ShapeModel shapeModel, bool isExterior)
        {
            var part = new PartModel
            {
                Points = new List<PointModel>(),
                IsExterior = isExterior
            };

            foreach (var point in multiPoint.Points)
            {
                part.Points.Add(new PointModel
                {
                    Latitude = point.Latitude,
                    Longitude = point.Longitude,
                });
            }

            shapeModel.Parts.Add(part);
        }

        /// <summary>
        /// Builds the DBF schema, where 'C' columns hold text and 'N' columns numbers, each with
        /// the given width. Product, client and farm names get 20 characters, while FIELD gets 38,
        /// like the ERID columns.
        /// </summary>
        private IColumnCollection GetDbfColumns()
        {
            IColumnCollection dbfFields = new DbfColumnCollection();
            dbfFields.Add(ColumnProductErid, 'C', 38);
            dbfFields.Add(ColumnProductName, 'C', 20);
            dbfFields.Add(ColumnInputType, 'N', 4);
            dbfFields.Add(ColumnCropId, 'N', 4);
            dbfFields.Add(ColumnClient, 'C', 20);
            dbfFields.Add(ColumnClientErid, 'C', 38);
            dbfFields.Add(ColumnFarm, 'C', 20);
            dbfFields.Add(ColumnFarmErid, 'C', 38);
            dbfFields.Add(ColumnField, 'C', 38);
            dbfFields.Add(ColumnFieldErid, 'C', 38);
            dbfFields.Add(ColumnYear, 'N', 4);
            return dbfFields;
        }
    }
}
