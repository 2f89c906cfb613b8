using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Teltano.GeoAPI;
using Teltano.Utils;
using DotSpatial.Data;
using DotSpatial.Topology;
using Point = DotSpatial.Topology.Point;
using Polygon = DotSpatial.Topology.Polygon;
using MultiPolygon = DotSpatial.Topology.MultiPolygon;

namespace Teltano.Shapefile
{
    /// <summary>
    /// O Shapefile disponibiliza ao usuário todos os recursos necessários à leitura de arquivos vetoriais no formatoShapefile (extensão .shp).
    /// </summary>
    public class Reader
    {
        /// <summary>
        /// Pode ser consultado após a execução da função ReadSHP(). Contém uma string com uma mensagem de erro referente à ocorrência de algum erro na execução da função. Se não ocorrer nenhum erro esta string é vazia.
        /// </summary>
        public static string Error_Message = "";

        /// <summary>
        /// Lê um arquivo vetorial no formato ESRI Shapefile (formato .shp) para um objeto do tipo Teltano.GeoAPI.Featureset. Utiliza automaticamente todas as informações dos atributos associados de cada feição geométrica do arquivo shp lido.
        /// </summary>
        /// <param name="shpFile">Full path do arquivo .shp</param>
        /// <param name="epsgIn">Opcional. Código EPSG referente ao SRC (Sistema de Referência de Coordenadas) de entrada. Vide https://epsg.io/ para saber os código EPSG dos diversos sistema de coordenadas. Até versão 3.3.2 seu valor padrão é 4326.</param>
        /// <param name="epsgOut">Opcional. Código EPSG referente ao SRC (Sistema de Referência de Coordenadas) de saída. Vide https://epsg.io/ para saber os código EPSG dos diversos sistema de coordenadas. Até versão 3.3.2 seu valor padrão é 4326.</param>
        public static Featureset ReadSHP(string shpFile, int epsgIn = 4326, int epsgOut = 4326)
        {
            return ReadSHP(shpFile, true, false, epsgIn, epsgOut);
        }

        /// <summary>
        /// Lê um arquivo vetorial no formato ESRI Shapefile (formato .shp) para um objeto do tipo Teltano.GeoAPI.Featureset. Caso <paramref name="includeAtts"/> esteja definido como true, utiliza automaticamente todas as informações dos atributos associados de cada feição geométrica do arquivo shp lido.
        /// </summary>
        /// <param name="shpFile">Full path do arquivo .shp</param>
        /// <param name="includeAtts">Opcional. Define se os atributos do arquivo .dbf devem ser incluídos no Featureset resultante. Até versão 3.3.2 seu valor padrão é true.</param>
        /// <param name="cvtInnerRingsRate">Opcional. A biblioteca DotSpatial em certos casos gera polígonos com buracos como feições distintas, sendo um polígono para seu contorno e um polígono para cada um de seus buracos. Esse parâmetro indca se esses polígonos secundários devem ser transformados em anéis dos polígonos primários.</param>
        /// <param name="epsgIn">Opcional. Código EPSG referente ao SRC (Sistema de Referência de Coordenadas) de entrada. Vide https://epsg.io/ para saber os código EPSG dos diversos sistema de coordenadas. Até versão 3.3.2 seu valor padrão é 4326.</param>
        /// <param name="epsgOut">Opcional. Código EPSG referente ao SRC (Sistema de Referência de Coordenadas) de saída. Vide https://epsg.io/ para saber os código EPSG dos diversos sistema de coordenadas. Até versão 3.3.2 seu valor padrão é 4326.</param>
        public static Featureset ReadSHP(string shpFile, bool includeAtts, bool cvtInnerRingsRate = false, int epsgIn = 4326, int epsgOut = 4326)
        {
            // A failed licence check returns null before Error_Message is reset, so the message
            // may still hold text from an earlier call.
            if (!Licensing.ValidateFeature("SHP-IMP"))
                return null;

            Error_Message = "";
            Featureset fs = null;

            // A missing file returns null with Error_Message empty.
            if (!File.Exists(shpFile))
            {
                return fs;
            }
            DotSpatial.Data.IFeatureSet dfs = null;
            try
            {
                HandleEncoding(shpFile);
                dfs = FeatureSet.Open(shpFile);

                DotSpatial.Data.IFeatureSet origin = null;
                bool not_loaded = false;
                try
                {
                    // Counting forces DotSpatial to build its feature list; if that throws, the
                    // file is treated as damaged and rebuilt below from the raw shape index
                    // ranges.
                    var count = dfs.Features.Count;
                }
                catch (Exception ex)
                {
                    not_loaded = true;
                }
                
                if (not_loaded)
                {
                    try
                    {
                        origin = new FeatureSet(dfs.FeatureType);
                        origin.CoordinateType = dfs.CoordinateType;
                        origin.CopyTableSchema(dfs);

                        // i is the shape count, so every shape is rebuilt. With 10 shapes and 8
                        // rows, shapes 8 and 9 are rebuilt without a row at the same index.
                        int i = dfs.ShapeIndices.Count;

                        switch (dfs.FeatureType)
                        {
                            case FeatureType.Polygon:
                                for (int id = 0; id < i; id++)
                                {
                                    var shpRange = dfs.ShapeIndices[id];

                                    var plys = new List<Polygon>();
                                    foreach (var prange in shpRange.Parts)
                                    {
                                        try
                                        {
                                            if (prange.StartIndex < 0) continue;
                                            if (prange.Segments == null) continue;
                                            // A ring needs at least three points, and only each
                                            // segment's start point is kept below, so parts of two
                                            // or fewer segments are dropped.
                                            if (prange.Segments.Count() <= 2) continue;

                                            var polycoords = new List<Coordinate>();
                                            foreach (var seg in prange.Segments)
                                            {
                                                polycoords.Add(new Coordinate(seg.P1.X, seg.P1.Y));
                                            }
                                            var ply = new Polygon(polycoords);

                                            // Outer rings are clockwise; a counter-clockwise ring
                                            // (positive signed area) is a hole of the polygon before it.
                                            double area = 0;
                                            for (int k = 0; k < polycoords.Count; k++)
                                                area += polycoords[k].X * polycoords[(k + 1) % polycoords.Count].Y - polycoords[(k + 1) % polycoords.Count].X * polycoords[k].Y;
                                            if (area > 0 && plys.Count > 0)
                                                plys[plys.Count - 1] = new Polygon(plys[plys.Count - 1].ExteriorRing, plys[plys.Count - 1].Holes.Concat(new[] { ply.ExteriorRing }).ToArray());
                                            else
                                                plys.Add(ply);
                                        }
                                        catch (Exception ex) { }
                                    }
                                    // All usable parts of one shape become a single MultiPolygon
                                    // feature; if every part was skipped or failed, the feature is
                                    // still added with no polygons.
                                    var geom = new MultiPolygon(plys.ToArray());

                                    var feature = origin.AddFeature(geom);

                                    if (id < dfs.DataTable.Rows.Count)
                                    {
                                        feature.DataRow.ItemArray = dfs.DataTable.Rows[id].ItemArray;
                                    }
                                }
                                break;
                            case FeatureType.Line:
                                {
                                    // When shapes outnumber attribute rows, all rebuilt lines
                                    // become one MultiLineString carrying row 0. i is the shape
                                    // count, so with 5 shapes and 1 row the parts of all 5 shapes
                                    // are merged.
                                    var toMerge = true;

                                    if (dfs.ShapeIndices.Count > dfs.DataTable.Rows.Count)
                                    {
                                        toMerge = true;
                                    }
                                    else
                                    {
                                        toMerge = false;
                                    }

                                    var mergeLines = new List<LineString>();

                                    for (int id = 0; id < i; id++)
                                    {
                                        var shpRange = dfs.ShapeIndices[id];
                                        foreach (var prange in shpRange.Parts)
                                        {
                                            try
                                            {
                                                if (prange.StartIndex < 0) continue;
                                                if (prange.Segments == null) continue;
                                                if (prange.Segments.Count() < 1) continue;

                                                var polycoords = new List<Coordinate>();
                                                foreach (var seg in prange.Segments)
                                                {
                                                    polycoords.Add(new Coordinate(seg.P1.X, seg.P1.Y));
                                                }

                                                var lastseg = prange.Segments.Last();
                                                // Segments share endpoints, so adding the last
                                                // segment's end point completes the chain: 3
                                                // segments yield 4 coordinates.
                                                polycoords.Add(new Coordinate(lastseg.P2.X, lastseg.P2.Y));

                                                var line = new LineString(polycoords);
                                                if (!toMerge)
                                                {
                                                    var feature = origin.AddFeature(line);

                                                    if (id < dfs.DataTable.Rows.Count)
                                                    {
                                                        feature.DataRow.ItemArray = dfs.DataTable.Rows[id].ItemArray;
                                                    }
                                                    continue;
                                                }
                                                mergeLines.Add(line);
                                            }
                                            catch (Exception ex) { }
                                        }
                                    }

                                    if (toMerge)
                                    {
                                        var multiline = new MultiLineString(mergeLines.ToArray());
                                        var picked = origin.AddFeature(multiline);
                                        picked.DataRow.ItemArray = dfs.DataTable.Rows[0].ItemArray;
                                    }
                                }
                                break;
                            case FeatureType.Point:

                                for (int id = 0; id < i; id++)
                                {
                                    var shpRange = dfs.ShapeIndices[id];

                                    foreach (var prange in shpRange.Parts)
                                    {
                                        try
                                        {
                                            if (prange.StartIndex < 0) continue;
                                            // A null Vertices compares as false here, so such a
                                            // part reaches the loop, throws there and is skipped
                                            // by the catch.
                                            if(prange.Vertices?.Length < 2) continue;

                                            // Vertices holds flat x,y pairs, so 6 values give 3
                                            // points; an odd trailing value makes j + 1 go out of
                                            // range, and the catch ends that part after the points
                                            // already added.
                                            for (int j = 0; j < prange.Vertices.Length; j += 2)
                                            {                                                
                                                Coordinate coordinate = new Coordinate();
                                                // Coordinate types other than Regular and Z, and Z
                                                // data with no Z values, leave the
                                                // default-constructed coordinate in the point.
                                                if ( dfs.CoordinateType == CoordinateType.Regular)
                                                {
                                                    coordinate = new Coordinate(prange.Vertices[j], prange.Vertices[j + 1]);
                                                }
                                                else if (dfs.CoordinateType == CoordinateType.Z)
                                                {
                                                    if (dfs.Z?.Length > 0)
                                                    {
                                                        coordinate = new Coordinate(prange.Vertices[j], prange.Vertices[j + 1], dfs.Z[j / 2]);
                                                    }
                                                }

                                                var geom = new Point(coordinate);

                                                var feature = origin.AddFeature(geom);

                                                if (id < dfs.DataTable.Rows.Count)
                                                {
                                                    feature.DataRow.ItemArray = dfs.DataTable.Rows[id].ItemArray;
                                                }
                                            }                                          
                                        }
                                        catch (Exception ex) { }
                                    }
                                }
                                break;
                            default:
                                break;
                        }

                        // Assigning the source table after AddFeature replaces the table built
                        // while adding, so the attributes are the rows as read from the .dbf.
                        origin.DataTable = dfs.DataTable;
                    }
                    catch (Exception ex)
                    {
                        // Rethrown to the outer catch, which records the message, so the method
                        // returns null.
                        throw ex;
                    }
                }

                if (origin != null)
                {
                    dfs = origin;
                    // The rebuilt set replaces the opened one, and its vertex arrays are built
                    // here before the conversion reads the geometry.
                    dfs.InitializeVertices();
                }

                var geoType = dfs.FeatureType.GetGeoType();
                // A feature type with no matching geometry type returns null with Error_Message
                // left empty.
                if (geoType == GeometryType.None) return fs;
                fs = new Featureset(geoType);

                if (dfs.CoordinateType == CoordinateType.Regular)
                {
                    fs.CoordinateType = Featureset.Coordinate_Type.XY;
                }
                else
                {
                    fs.CoordinateType = Featureset.Coordinate_Type.XYZ;
                }

                // Clearing the columns before conversion is what leaves the result without
                // attributes; only the in-memory table changes, and it is disposed below.
                if (!includeAtts)
                    dfs.DataTable.Columns.Clear();

                fs = dfs.To_Teltano_Featureset(cvtInnerRingsRate);

                // The output code is set first, so equal codes need no reprojection. If
                // reprojection throws, the label falls back to the input code and no error is
                // reported.
                fs.EPSG = epsgOut; //for no conversion
                if (epsgIn != epsgOut)
                    try
                    {
                        CS_Convertion.Reproject(fs, epsgIn, epsgOut, dfs.ProjectionString);
                    }
                    catch
                    {
                        fs.EPSG = epsgIn;//for no conversion
                    }
            }
            catch (Exception ex)
            {
                // Failures are reported only through this message. The return value is whatever fs
                // held when the exception was thrown: null if it came before the Featureset was
                // created.
                Error_Message = ex.Message;
            }
            if (dfs != null)
                dfs.Dispose();

            GC.Collect();
            return fs;
        }

        /// <summary>
        /// Faz a leitura de um arquivo SHP sem aplicar as correções automáticas presentes no DotSpatial.
        /// </summary>
        /// <param name="shpFile">Full path do arquivo .shp</param>
        /// <param name="epsgIn">Opcional. Código EPSG referente ao SRC (Sistema de Referência de Coordenadas) de entrada. Vide https://epsg.io/ para saber os código EPSG dos diversos sistema de coordenadas. Até versão 3.3.2 seu valor padrão é 4326.</param>
        /// <param name="epsgOut">Opcional. Código EPSG referente ao SRC (Sistema de Referência de Coordenadas) de saída. Vide https://epsg.io/ para saber os código EPSG dos diversos sistema de coordenadas. Até versão 3.3.2 seu valor padrão é 4326.</param>
        public static Featureset ReadSHPNoAutoFix(string shpFile, int epsgIn = 4326, int epsgOut = 4326)
        {
            return ReadSHPNoAutoFix(shpFile, true, false, epsgIn, epsgOut);
        }

        /// <summary>
        /// Faz a leitura de um arquivo SHP sem aplicar as correções automáticas presentes no DotSpatial.
        /// </summary>
        /// <param name="shpFile">Full path do arquivo .shp</param>
        /// <param name="includeAtts">Opcional. Define se os atributos do arquivo .dbf devem ser incluídos no Featureset resultante. Até versão 3.3.2 seu valor padrão é true.</param>
        /// <param name="cvtInnerRingsRate">Opcional. A biblioteca DotSpatial em certos casos gera polígonos com buracos como feições distintas, sendo um polígono para seu contorno e um polígono para cada um de seus buracos. Esse parâmetro indca se esses polígonos secundários devem ser transformados em anéis dos polígonos primários.</param>
        /// <param name="epsgIn">Opcional. Código EPSG referente ao SRC (Sistema de Referência de Coordenadas) de entrada. Vide https://epsg.io/ para saber os código EPSG dos diversos sistema de coordenadas. Até versão 3.3.2 seu valor padrão é 4326.</param>
        /// <param name="epsgOut">Opcional. Código EPSG referente ao SRC (Sistema de Referência de Coordenadas) de saída. Vide https://epsg.io/ para saber os código EPSG dos diversos sistema de coordenadas. Até versão 3.3.2 seu valor padrão é 4326.</param>
        public static Featureset ReadSHPNoAutoFix(string shpFile, bool includeAtts, bool cvtInnerRingsRate = false, int epsgIn = 4326, int epsgOut = 4326)
        {
            if (!Licensing.ValidateFeature("SHP-IMP"))
                return null;

            Error_Message = "";
            Featureset fs = null;

            if (!File.Exists(shpFile))
            {
                return fs;
            }
            DotSpatial.Data.IFeatureSet dfs = null;
            try
            {
                HandleEncoding(shpFile);
                // Unlike ReadSHP, the features are not probed and damaged records are not rebuilt;
                // the opened set goes straight to conversion.
                dfs = FeatureSet.Open(shpFile);

                var geoType = dfs.FeatureType.GetGeoType();
                if (geoType == GeometryType.None) return fs;
                fs = new Featureset(geoType);

                if (dfs.CoordinateType == CoordinateType.Regular)
                {
                    fs.CoordinateType = Featureset.Coordinate_Type.XY;
                }
                else
                {
                    fs.CoordinateType = Featureset.Coordinate_Type.XYZ;
                }

                if (!includeAtts)
                    dfs.DataTable.Columns.Clear();

                fs = dfs.To_Teltano_Featureset(cvtInnerRingsRate);

                fs.EPSG = epsgOut; //for no conversion
                if (epsgIn != epsgOut)
                    try
                    {
                        CS_Convertion.Reproject(fs, epsgIn, epsgOut, dfs.ProjectionString);
                    }
                    catch
                    {
                        fs.EPSG = epsgIn;//for no conversion
                    }
            }
            catch (Exception ex)
            {
                Error_Message = ex.Message;
            }
            if (dfs != null)
                dfs.Dispose();

            GC.Collect();
            return fs;
        }

        /// <summary>
        /// Lê a primeira coordenada encontrada dentro de um shapefile
        /// </summary>
        /// <param name="shpFile">Full path do arquivo .shp</param>
        /// <returns>Retorna uma lista de dois valores double, contendo x = [0] e y = [1]. Caso algum erro ocorra a lista estará vazia.</returns>
        public static List<double> ReadSHPFirstCoordinate(string shpFile)
        {
            // There is no licence check or encoding handling here. An empty list means a missing
            // file, no part with at least two values, or a failure while opening.
            var coordenada = new List<double>();

            if (!File.Exists(shpFile))
            {
                return coordenada;
            }
            DotSpatial.Data.IFeatureSet dfs = null;
            try
            {
                dfs = FeatureSet.Open(shpFile);

                foreach (var shpRange in dfs.ShapeIndices)
                {
                    foreach (var prange in shpRange.Parts)
                    {
                        try
                        {
                            if (prange.StartIndex < 0) continue;
                            // Values 0 and 1 of the first part holding at least two values are
                            // returned as x and y; Z is never read.
                            if (prange.Vertices?.Length < 2) continue;

                            coordenada.AddRange(new List<double>() { prange.Vertices[0], prange.Vertices[1] });

                            // This return disposes the set itself and skips the GC.Collect below.
                            if (dfs != null)
                                dfs.Dispose();

                            return coordenada;
                        }
                        catch (Exception ex) { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are shown in a dialog rather than stored in Error_Message.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            if (dfs != null)
                dfs.Dispose();

            GC.Collect();
            return coordenada;
        }

        /// <summary>
        /// Acts only when a .dbf exists without a .cpg. The encoding is judged from column names
        /// alone, never from row values.
        /// </summary>
        private static void HandleEncoding(string shpFile)
        {
            if(string.IsNullOrEmpty(shpFile))
                return;

            // For roads.shp this gives roads.dbf in the same folder.
            string inDBF = Path.ChangeExtension(shpFile, ".dbf");
            if (!File.Exists(inDBF))
                return;
            string inCPG = Path.ChangeExtension(shpFile, ".cpg");
            if (File.Exists(inCPG))
                return;

            bool hasInvalidCharacters = false;

            //Check DBF for invalid characters (bacause of encoding)
            var attDBF = new AttributeTable(inDBF);
            foreach (Field field in attDBF.Columns)
            {
                // The scan stops at the first column flagged.
                hasInvalidCharacters = StringExtensions.DetectInvalidChars(field.ColumnName);
                if (hasInvalidCharacters)
                    break;
            }

            if (hasInvalidCharacters)
            { 
                hasInvalidCharacters = false;
                // Creates a .cpg beside the file and leaves it there. Because a .cpg now exists,
                // later calls return at the check above, and every later reader of the file sees
                // this value.
                File.WriteAllText(inCPG, "1252", System.Text.Encoding.Default);

                //Check again
                attDBF = new AttributeTable(inDBF);
                // The second check only returns early; the .cpg stays in place whether or not the
                // names now read correctly.
                foreach (Field field in attDBF.Columns)
                {
                    hasInvalidCharacters = StringExtensions.DetectInvalidChars(field.ColumnName);
                    if (hasInvalidCharacters)
                        return;
                }
            }
        }
    }
}
