/*
 * Writes a Featureset to a shapefile by two routes: the two DotSpatial methods build a DotSpatial
 * FeatureSet and may reproject it, and the two SaveAsSHP_NTS overloads convert to NetTopologySuite
 * features and always write a WGS84 .prj. Every route passes the target path through FixSHPName
 * before writing and then calls CreateCPG to record the attribute encoding. All methods report
 * through a bool result plus the static Error_Message, which holds the text of the last caught
 * exception. SaveAsSHP also reads the static MultiLS flag and resets it to false, so the flag has
 * to be set before each call that needs it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;
using Teltano.GeoAPI;
using Teltano.IO;
using GeometryFactory = NetTopologySuite.Geometries.GeometryFactory;
using NIFeature = NetTopologySuite.Features.IFeature;
using Feature = Teltano.GeoAPI.Feature;

namespace Teltano.Shapefile
{
    public static class Writer
    {
        /// <summary>
        /// Static and shared by every write method, so a later call overwrites the message of an
        /// earlier one; it is cleared only after the input checks begin, and an exception's message
        /// is stored only when writing fails.
        /// </summary>
        public static string Error_Message = "";

        /// <summary>
        /// Define if will save an SHP as Multi-LineString (false = as SingleLineStrings; !!! Only work for *Lines.Write_SHP)
        /// </summary>
        public static bool MultiLS = false;


        /// <summary>
        /// Grava um SHP através da Lib DotSpatial
        /// </summary>
        /// <param name="fs_Teltano"></param>
        /// <param name="shpFile"></param>
        /// <returns></returns>
        public static bool SaveAsSHP(this Featureset fs_Teltano, string shpFile, int EPSG = 4326)
        {
            // Returns false before Error_Message is cleared, so a message from an earlier call can
            // still be present.
            if (!Licensing.ValidateFeature("SHP-EXP"))
                return false;

            bool ret = false;
            Error_Message = "";
            if (fs_Teltano == null | string.IsNullOrEmpty(shpFile))
                return false;

            // Runs before CopyColumns and before any attribute values are read from the features.
            fs_Teltano.Features.AddMissingFields();
            // An unsupported geometry type returns false with Error_Message left empty, and
            // MultiLS is not reset on this path.
            var type = DSExtensions.GetGeoType(fs_Teltano.GeometryType);
            if (type == FeatureType.Unspecified) // Check type
                return false;

            var fs = new FeatureSet(type);
            // Only XY maps to Regular; any other coordinate type is written with Z values.
            if (fs_Teltano.CoordinateType == Featureset.Coordinate_Type.XY)
                fs.CoordinateType = CoordinateType.Regular;
            else
                fs.CoordinateType = CoordinateType.Z;

            //sets the column definitions
            var ok = fs_Teltano.CopyColumns(fs);

            if (!MultiLS)
            {
                // Produces one output record per input feature; features whose conversion returns
                // null are skipped, so the record count can be lower than the input count.
                for (int i = 0; i < fs_Teltano.Features.Count; i++)
                {
                    var feat = (Feature)fs_Teltano.Features[i];
                    var geoms = feat.To_DotSpatial_Geometry();
                    if (geoms != null)
                    {
                        var f = fs.AddFeature(geoms);
                        // Assigning ItemArray depends on the attribute values coming out in the
                        // same order as the columns CopyColumns created.
                        if (ok) f.DataRow.ItemArray = feat.Attributes.GetAttributesValues().ToArray();
                    }
                }
            }
            else
            {
                // All features are merged into one multi-geometry, so the shapefile holds a single
                // record that takes only the first feature's attributes.
                var geoms = fs_Teltano.Features.To_DotSpatial_MultiGeometry();
                if (geoms != null)
                {
                    var f = fs.AddFeature(geoms);
                    var feat = fs_Teltano.Features[0] as Line;
                    if (ok) f.DataRow.ItemArray = feat.Attributes.GetAttributesValues().ToArray();
                }
            }

            // If nothing was added, no file is written and the method returns false with an empty
            // Error_Message.
            if (fs.Features.Count > 0)
            {
                try
                {
                    // A featureset whose EPSG is zero or negative is saved without a projection
                    // being assigned.
                    if (fs_Teltano.EPSG > 0)
                    {
                        // default DS save as WGS84
                        var p1 = KnownCoordinateSystems.Geographic.World.WGS1984;
                        // Reprojection only happens when the target code differs from the source
                        // code. Any failure is passed on to the outer handler and ends up in
                        // Error_Message.
                        if (EPSG != fs_Teltano.EPSG)
                        {
                            // re-project
                            p1 = ProjectionInfo.FromEpsgCode(EPSG);
                            // The source projection has to be set before Reproject so DotSpatial
                            // knows which system the coordinates are in; for example, source 3857
                            // with the default target 4326 converts the coordinates to WGS1984.
                            fs.Projection = ProjectionInfo.FromEpsgCode(fs_Teltano.EPSG);
                            fs.Reproject(p1);
                        }
                        // Code 4326 uses DotSpatial's built-in WGS1984 definition; any other code
                        // is looked up with FromEpsgCode.
                        if (EPSG == 4326)
                        {
                            fs.Projection = KnownCoordinateSystems.Geographic.World.WGS1984;
                        }
                        else
                        {
                            fs.Projection = ProjectionInfo.FromEpsgCode(EPSG);
                        }
                        // Forces both the authority code and the EPSG code to the requested
                        // target, whatever the looked-up definition carried.
                        fs.Projection.AuthorityCode = fs.Projection.EpsgCode = EPSG;
                    }
                    shpFile = FixSHPName(shpFile);
                    // The true argument lets DotSpatial overwrite an existing file at the
                    // corrected path.
                    fs.SaveAs(shpFile, true);
                    // The .cpg records the code page of Encoding.Default, which is the encoding
                    // this route pairs with the attributes.
                    CreateCPG(shpFile, Encoding.Default);
                    ret = true;
                }
                catch (Exception ex)
                {
                    MultiLS = false;
                    Error_Message = ex.Message;
                    ret = false;
                }
            }

            //free up some memory
            fs.Dispose();
            GC.Collect();
            // Reached on success and on failure after the type check, so MultiLS never carries
            // over to the next call from these paths.
            MultiLS = false;
            return ret;
        }

        /// <summary>
        /// Grava um SHP através da Lib DotSpatial separando buracos dos poligonos
        /// </summary>
        /// <remarks>
        /// As poligons with external and internal rings will be saved as SHPPolygons without holes (others options are As Line file or PolygonZ in ESRI geodatbases)
        /// </remarks>
        /// <param name="fs_Teltano"></param>
        /// <param name="shpFile"></param>
        /// <returns></returns>
        internal static bool SaveAsSHP_SeparatedHoles(this Featureset fs_Teltano, string shpFile, int EPSG = 4326)
        {
            // Unlike SaveAsSHP, this method neither reads nor resets MultiLS.
            if (!Licensing.ValidateFeature("SHP-EXP"))
                return false;

            bool ret = false;
            Error_Message = "";
            if (fs_Teltano == null | string.IsNullOrEmpty(shpFile))
                return false;
            fs_Teltano.Features.AddMissingFields();
            var type = DSExtensions.GetGeoType(fs_Teltano.GeometryType);
            if (type == FeatureType.Unspecified) // Check type
                return false;

            var fs = new FeatureSet(type);
            if (fs_Teltano.CoordinateType == Featureset.Coordinate_Type.XY)
                fs.CoordinateType = CoordinateType.Regular;
            else
                fs.CoordinateType = CoordinateType.Z;

            //sets the column definitions
            var ok = fs_Teltano.CopyColumns(fs);
            for (int i = 0; i < fs_Teltano.Features.Count; i++)
            {
                var feat = (Feature)fs_Teltano.Features[i];
                // One feature can yield several geometries, and each becomes its own record with
                // identical attribute values; a feature giving three geometries produces three
                // records.
                var geoms = feat.SeparateHoles();
                if (geoms != null)
                {
                    foreach (var geom in geoms)
                    {
                        // Null entries inside the returned set are skipped on their own, so the
                        // other geometries of that feature are still written.
                        if (geom != null)
                        {
                            var f = fs.AddFeature(geom);
                            if (ok) f.DataRow.ItemArray = feat.Attributes.GetAttributesValues().ToArray();
                        }
                    }
                }

            }

            if (fs.Features.Count > 0)
            {
                try
                {
                    if (fs_Teltano.EPSG > 0)
                    {
                        // default DS save as WGS84
                        var p1 = KnownCoordinateSystems.Geographic.World.WGS1984;
                        // Same projection handling as in SaveAsSHP: a failed reprojection ends up
                        // in Error_Message.
                        if (EPSG != fs_Teltano.EPSG)
                        {
                            // re-project
                            p1 = ProjectionInfo.FromEpsgCode(EPSG);
                            fs.Projection = ProjectionInfo.FromEpsgCode(fs_Teltano.EPSG);
                            fs.Reproject(p1);
                        }
                        if (EPSG == 4326)
                        {
                            fs.Projection = KnownCoordinateSystems.Geographic.World.WGS1984;
                        }
                        else
                        {
                            fs.Projection = ProjectionInfo.FromEpsgCode(EPSG);
                        }
                        fs.Projection.AuthorityCode = fs.Projection.EpsgCode = EPSG;
                    }
                    shpFile = FixSHPName(shpFile);
                    fs.SaveAs(shpFile, true);
                    CreateCPG(shpFile, Encoding.Default);
                    ret = true;
                }
                catch (Exception ex)
                {
                    Error_Message = ex.Message;
                    ret = false;
                }
            }

            //free up some memory
            fs.Dispose();
            GC.Collect();
            return ret;
        }

        /// <summary>
        /// Grava um SHP através da Lib NTS
        /// </summary>
        /// <param name="fs_Teltano"></param>
        /// <param name="shpFile"></param>
        /// <returns></returns>
        public static bool SaveAsSHP_NTS(this Featureset fs_Teltano, string shpFile)
        {
            // The NTS route has no license check and no EPSG parameter.
            bool ret = false;
            Error_Message = "";
            if (fs_Teltano == null | string.IsNullOrEmpty(shpFile))
                return false;
            fs_Teltano.Features.AddMissingFields();
            var features = fs_Teltano.To_NTS_Featureset();
            // Writing needs a non-null first feature, because that feature supplies the dbf header
            // and decides which write path is used.
            if (features != null && features.Count > 0 && features[0] != null)
            {
                try
                {
                    //use a geodetic coordinate system and write out
                    shpFile = FixSHPName(shpFile);
                    // Creates the target folder first because the NTS writers do not create it.
                    Directory.CreateDirectory(Path.GetDirectoryName(shpFile));
                    // Only the first feature's Attributes decide the path: with attributes, the
                    // dbf header is built from that feature's fields for features.Count records.
                    if (features[0].Attributes != null)
                    {
                        // Especificando Encoding para não ocorrer erro em Shapefiles com acentuação
                        // seja nos atributos ou no nome de arquivo
                        NetTopologySuite.IO.DbaseFileHeader head =
                            NetTopologySuite.IO.ShapefileDataWriter.GetHeader(
                                features[0], features.Count, System.Text.Encoding.UTF8);

                        NetTopologySuite.IO.ShapefileDataWriter shpWriter
                            = new NetTopologySuite.IO.ShapefileDataWriter(shpFile, new GeometryFactory(), System.Text.Encoding.UTF8)
                            {
                                Header = head
                            };
                        // Header and writer both use UTF-8, which matches the 65001 code page
                        // CreateCPG writes afterwards.
                        shpWriter.Write(features);
                    }
                    else
                    {
                        // some writers return collections that don't have features (NTS-alpha bug?)
                        var geoms = new List<NetTopologySuite.Geometries.Geometry>();
                        foreach (var feat in features)
                        {
                            // Without attributes, only geometries are kept and written as one
                            // collection through ShapefileWriter.
                            geoms.Add(feat.Geometry);
                        }
                        var geomC = new NetTopologySuite.Geometries.GeometryCollection(geoms.ToArray());
                        NetTopologySuite.IO.ShapefileWriter.WriteGeometryCollection(shpFile, geomC, true);
                    }
                    // The .prj always holds ProjNet's WGS84 geographic WKT; no reprojection takes
                    // place on this route.
                    using (var tw = new StreamWriter(Path.ChangeExtension(shpFile, ".prj")))
                        tw.Write(ProjNet.CoordinateSystems.GeographicCoordinateSystem.WGS84.WKT);
                    CreateCPG(shpFile, Encoding.UTF8);
                    ret = true;
                }
                catch (Exception ex)
                {
                    Error_Message = ex.Message;
                    ret = false;
                }
            }

            // Skipped when To_NTS_Featureset returned null.
            features?.Clear();
            GC.Collect();

            return ret;
        }

        /// <summary>
        /// Gravas as features enviadas usando a lib NTS (SharpMap)
        /// </summary>
        /// <param name="fs_Teltano">Featureset to save</param>
        /// <param name="shpFile">Shapefile name</param>
        /// <param name="encoding">Encoding of the attributes</param>
        public static bool SaveAsSHP_NTS(this Featureset fs_Teltano, string shpFile, Encoding encoding)
        {
            bool ret = false;
            Error_Message = "";
            if (fs_Teltano == null | string.IsNullOrEmpty(shpFile))
                return false;
            fs_Teltano.Features.AddMissingFields();
            var features = fs_Teltano.To_NTS_Featureset();
            if (features != null && features.Count > 0 && features[0] != null)
            {
                try
                {
                    //use a geodetic coordinate system and write out
                    shpFile = FixSHPName(shpFile);
                    Directory.CreateDirectory(Path.GetDirectoryName(shpFile));
                    // As in the other overload, the first feature alone decides whether attributes
                    // are written.
                    if (features[0].Attributes != null)
                    {
                        NetTopologySuite.IO.DbaseFileHeader head =
                            NetTopologySuite.IO.ShapefileDataWriter.GetHeader(
                                features[0], features.Count, encoding);

                        NetTopologySuite.IO.ShapefileDataWriter shpWriter
                            = new NetTopologySuite.IO.ShapefileDataWriter(shpFile, new GeometryFactory(), encoding)
                            {
                                Header = head
                            };
                        shpWriter.Write(features);
                    }
                    else
                    {
                        // some writers return collections that don't have features (NTS-alpha bug?)
                        var geoms = new List<NetTopologySuite.Geometries.Geometry>();
                        foreach (var feat in features)
                        {
                            geoms.Add(feat.Geometry);
                        }
                        var geomC = new NetTopologySuite.Geometries.GeometryCollection(geoms.ToArray());
                        NetTopologySuite.IO.ShapefileWriter.WriteGeometryCollection(shpFile, geomC, true);
                    }
                    using (var tw = new StreamWriter(Path.ChangeExtension(shpFile, ".prj")))
                        tw.Write(ProjNet.CoordinateSystems.GeographicCoordinateSystem.WGS84.WKT);
                    // The code page written here must match the encoding passed to the header and
                    // the writer above.
                    CreateCPG(shpFile, encoding);
                    ret = true;
                }
                catch (Exception ex)
                {
                    Error_Message = ex.Message;
                    ret = false;
                }
            }

            // Skipped when features is null, just as in the other overload.
            features?.Clear();
            GC.Collect();

            return ret;
        }

        /// <summary>
        /// Ensures the output name ends in .shp and drops one short inner extension; the original
        /// string is returned unchanged when the resulting file name equals the input's name.
        /// </summary>
        private static string FixSHPName(string file)
        {
            string newFileName = "";

            string path = Path.GetDirectoryName(file);
            string baseFileName = Path.GetFileName(file);
            string fileName = Path.GetFileNameWithoutExtension(file);
            string fileName2 = Path.GetFileNameWithoutExtension(fileName);
            string ext1 = Path.GetExtension(file);
            // ext2 is the extension left after the outer one is removed, including its dot; for
            // roads.v1.shp it is ".v1".
            string ext2 = Path.GetExtension(fileName);

            // Inner extensions of four or more characters, dot included, are kept as part of the
            // name, so roads.part.shp stays roads.part.shp.
            if (ext2.Length >= 4) // !!! Temporary fix
            {
                ext2 = "";
            }
            // Set filename
            if (ext1.ToLowerInvariant() != ".shp")
            {
                ext1 = ".shp";
            }
            // Combine  
            if (!string.IsNullOrEmpty(ext2))
            {
                // Drops the short inner extension: roads.v1.shp becomes roads.shp, and
                // roads.v1.dbf also becomes roads.shp.
                newFileName = fileName2 + ext1;
            }
            else
            {
                newFileName = fileName + ext1;
            }
            // Remove invalid chars
            newFileName = newFileName.RemoveInvalidFilenameChars();
            // Return
            string newDifChars = file;
            // For C:\out\roads.dbf the new name roads.shp differs from roads.dbf, so
            // C:\out\roads.shp is returned.
            if (newFileName != baseFileName)
            {
                newDifChars = Path.Combine(path, newFileName);
            }
            return newDifChars;
        }

        /// <summary>
        /// The .cpg records the code page number of the encoding the attributes were written in.
        /// </summary>
        private static void CreateCPG(string file, Encoding encoding)
        {
            // Atualiza cpg para não ocasionar warnings de encoding
            var codePage = encoding.CodePage;

            // Overwrites any existing .cpg next to the shapefile and writes the code page as its
            // decimal text, for example 65001 for UTF-8.
            using (var tw = new StreamWriter(Path.ChangeExtension(file, ".cpg"), false, Encoding.UTF8))
                tw.Write(codePage);
        }
    }
}
