/*
 * Writes one field's guidance lines, adaptive curves and boundaries as WGS 84 shapefiles under
 * outputPath/OMNI/Data/FARM/FIELD. The constructor must run first because it sets the license flag
 * that ExportWELBEBEX checks. ExportWELBEBEX cleans the client, farm and field names into shared
 * fields, then calls AddABs, AddAdaptives and AddBoundaries; each stamps those names on every
 * feature it writes. Errors in AddABs and AddAdaptives are only stored in _exception, while an
 * error in AddBoundaries or in the setup makes the export return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;
using Teltano.FieldData;
using Teltano.Shapefile;
using Teltano.GeoAPI;

using Teltano.Licensing;

namespace Teltano.WELBEBEX
{
    public class WELBEBEX_EXPORT
    {
        /// <summary>
        /// Set once in the constructor from the "WELBEBEX-EXP" feature check; ExportWELBEBEX throws
        /// the license exception when it is false.
        /// </summary>
        public bool authorized { get; private set; }
        string _outputPath = string.Empty;
        string _internalPath = "OMNI";
        string _tempPath = string.Empty;
        /// <summary>
        /// Removes every run of characters other than hyphen, space, underscore, digits, letters
        /// a–z in either case and the range À–ž, e.g. "Farm #1/North" becomes "Farm 1North".
        /// </summary>
        string _regexExpression = @"(?i)[^\- _0-9a-zÀ-ž]+";

        /// <summary>
        /// Cleaned names from the current export; the Add methods read them for the CLIENT, FARM
        /// and FIELD attributes, so they must be set before those methods run.
        /// </summary>
        string CLIENT = string.Empty;
        string FARM = string.Empty;
        string FIELD = string.Empty;

        List<string> LCurvesNames = new List<string>();

        /// <summary>
        /// Holds the last error caught; callers read it after a false return, and it can also be
        /// set while the export still returns true.
        /// </summary>
        public Exception _exception = new Exception();

        public WELBEBEX_EXPORT(string secret, string outputPath)
        {

            // Initialize runs before ValidateFeature so the feature check uses this secret.
            LicenseProvider.Initialize(secret);
            authorized = LicenseProvider.ValidateFeature("WELBEBEX-EXP");
            _outputPath = outputPath;
        }
        public bool ExportWELBEBEX(Teltano.FieldData.Field cField)
        {
            bool ret = false;

            try
            {
                if (!this.authorized)
                {
                    throw LicenseProvider.exception;
                }

                CLIENT = cField.ClientName;
                FARM = cField.FarmName;
                FIELD = cField.FieldName;

                CLIENT = Regex.Replace(CLIENT, _regexExpression, "").Trim();
                FARM = Regex.Replace(FARM, _regexExpression, "").Trim();
                FIELD = Regex.Replace(FIELD, _regexExpression, "").Trim();

                // All three names must be non-empty after cleaning, e.g. a farm named only "###"
                // cleans to "" and the method returns false without setting _exception.
                if (string.IsNullOrEmpty(this.CLIENT) | string.IsNullOrEmpty(this.FARM) | string.IsNullOrEmpty(FIELD))
                {
                    return false;
                }

                // CLIENT is not part of the path; with outputPath "C:\out", farm "North" and field
                // "F1" this gives C:\out\OMNI\Data\North\F1.
                _tempPath = Path.Combine(_outputPath, _internalPath, "Data", this.FARM, this.FIELD);

                bool adaptiveExists = false;
                bool boundariesExists = false;
                bool ABLinesExists = false;
                bool ABCurvesExists = false;
                // A null list counts as 0, so a missing collection is treated like an empty one.
                if ((cField.Adaptives?.Count ?? 0) > 0)
                {
                    adaptiveExists = true;
                }
                if ((cField.ABLines?.Count ?? 0) > 0)
                {
                    ABLinesExists = true;
                }
                if ((cField.ABCurves?.Count ?? 0) > 0)
                {
                    ABCurvesExists = true;
                }

                List<Boundary> LBndExt = new List<Boundary>();
                List<Boundary> LBndInt = new List<Boundary>();
                List<Headland> _LBndExt = new List<Headland>();
                List<Headland> _LBndInt = new List<Headland>();


                // Internal boundaries are looked up only when at least one external boundary
                // exists, so holes are never written without an outer ring.
                LBndExt = cField.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.EXTERNAL).ToList();
                if (LBndExt?.Count > 0)
                {
                    boundariesExists = true;
                    _LBndExt = cField.Headlands?.Where(x => x.Type == Boundary.BoundaryType.EXTERNAL).ToList();
                    int _LBndExtCount = _LBndExt?.Count ?? 0;

                    LBndInt = cField.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.INTERNAL).ToList();
                    if (LBndInt.Count > 0)
                    {
                        _LBndInt = cField.Headlands?.Where(x => x.Type == Boundary.BoundaryType.INTERNAL).ToList();
                    }
                }

                #region ABLines
                if (ABCurvesExists | ABLinesExists)
                {
                    AddABs(cField.ABLines, cField.ABCurves);
                }
                #endregion

                #region Adaptives
                if (adaptiveExists)
                {
                    string shpName = "_runline";
                    // AddABs writes _runline.shp, so adaptive curves go to _project.shp when AB
                    // data exists, keeping them from overwriting that file in the same folder.
                    if (ABCurvesExists | ABLinesExists)
                    {
                        shpName = "_project";
                    }
                    AddAdaptives(cField.Adaptives, shpName);
                }
                #endregion


                #region Boundaries
                if (boundariesExists)
                {
                    AddBoundaries(LBndExt, LBndInt);
                }
                #endregion
                // True even when AddABs or AddAdaptives stored an error, because those methods
                // swallow their exceptions.
                ret = true;
            }
            catch (Exception ex)
            {
                // GC.Collect runs on both the failure and success paths after the feature sets are
                // dropped.
                GC.Collect();
                this._exception = ex;
                return false;
            }
            GC.Collect();
            return ret;
        }
        /// <summary>
        /// Puts AB lines and AB curves into one line shapefile, _runline.shp, each feature carrying
        /// the names and its own NAME.
        /// </summary>
        private void AddABs(List<ABLine> LABLines, List<ABCurve> LABCurves)
        {
            IFeatureSet featureSet = new FeatureSet(FeatureType.Line);
            featureSet.CoordinateType = CoordinateType.Regular;
            string shpName = "_runline";
            featureSet.DataTable.Columns.Add(new System.Data.DataColumn("CLIENT", typeof(string)));
            featureSet.DataTable.Columns.Add(new System.Data.DataColumn("FARM", typeof(string)));
            featureSet.DataTable.Columns.Add(new System.Data.DataColumn("FIELD", typeof(string)));
            featureSet.DataTable.Columns.Add(new System.Data.DataColumn("NAME", typeof(string)));
            if (LABLines?.Count > 0)
            {
                try
                {

                    this.LCurvesNames = new List<string>();
                    int adaptivesCount = LABLines.Count;




                    for (int a = 0; a < adaptivesCount; a++)
                    {
                        ABLine abLine = LABLines[a];

                        // Each AB line becomes a two-point line string from A to B; a null Z on
                        // either point becomes 0.
                        DotSpatial.Topology.LineString line = new DotSpatial.Topology.LineString(PointExtension.ToCoordinate(new List<Teltano.FieldData.Point>() { abLine.A, abLine.B }));

                        IBasicLineString WC = line;

                        IFeature f = featureSet.AddFeature(WC);
                        f.DataRow["CLIENT"] = this.CLIENT;
                        f.DataRow["FARM"] = this.FARM;
                        f.DataRow["FIELD"] = this.FIELD;
                        f.DataRow["NAME"] = abLine.Name;
                    }
                }
                catch (Exception ex)
                {
                    // Features added before the failure stay in the set, and the AB curves below
                    // are still processed.
                    this._exception = ex;
                }

            }

            if (LABCurves?.Count > 0)
            {
                try
                {

                    this.LCurvesNames = new List<string>();
                    int adaptivesCount = LABCurves.Count;




                    for (int a = 0; a < adaptivesCount; a++)
                    {
                        ABCurve abs = LABCurves[a];
                        List<Teltano.FieldData.Point> pts = abs.Points;

                        // Every curve point becomes a vertex, in list order.
                        DotSpatial.Topology.LineString line = new DotSpatial.Topology.LineString(pts.ToCoordinate());

                        IBasicLineString WC = line;

                        IFeature f = featureSet.AddFeature(WC);
                        f.DataRow["CLIENT"] = this.CLIENT;
                        f.DataRow["FARM"] = this.FARM;
                        f.DataRow["FIELD"] = this.FIELD;
                        f.DataRow["NAME"] = abs.Name;
                    }
                }
                catch (Exception ex)
                {
                    this._exception = ex;
                }

            }

            // Nothing is written when no feature was added; otherwise any existing file is
            // overwritten.
            if (featureSet.Features.Count > 0)
            {
                featureSet.Projection = DotSpatial.Projections.KnownCoordinateSystems.Geographic.World.WGS1984;
                string name = shpName + ".shp";
                string path = Path.Combine(_tempPath, name);
                featureSet.SaveAs(path, true);
            }
            featureSet = null;
        }
        /// <summary>
        /// Writes adaptive curves as a line shapefile named shpName in the field folder, recording
        /// any error in _exception instead of throwing.
        /// </summary>
        private void AddAdaptives(List<AdaptiveCurve> LAdaptives, string shpName = "_runline")
        {
            IFeatureSet featureSet = new FeatureSet(FeatureType.Line);
            featureSet.CoordinateType = CoordinateType.Regular;
            featureSet.DataTable.Columns.Add(new System.Data.DataColumn("CLIENT", typeof(string)));
            featureSet.DataTable.Columns.Add(new System.Data.DataColumn("FARM", typeof(string)));
            featureSet.DataTable.Columns.Add(new System.Data.DataColumn("FIELD", typeof(string)));
            featureSet.DataTable.Columns.Add(new System.Data.DataColumn("NAME", typeof(string)));

            try
            {

                string shpFileName = shpName;

                // Indexing [0] needs a non-empty list; ExportWELBEBEX calls this only when
                // Adaptives has at least one item.
                string title = Regex.Replace(LAdaptives[0].Name, _regexExpression, "").Trim();
                int adaptivesCount = LAdaptives.Count;

                for (int a = 0; a < adaptivesCount; a++)
                {
                    AdaptiveCurve ac = LAdaptives[a];
                    // A line string needs at least two vertices, so shorter curves are skipped.
                    if (ac.Points.Count >= 2)
                    {
                        List<Teltano.FieldData.Point> pts = ac.Points;

                        DotSpatial.Topology.LineString line = new DotSpatial.Topology.LineString(pts.ToCoordinate());

                        IBasicLineString WC = line;

                        IFeature f = featureSet.AddFeature(WC);
                        f.DataRow["CLIENT"] = this.CLIENT;
                        f.DataRow["FARM"] = this.FARM;
                        f.DataRow["FIELD"] = this.FIELD;
                        f.DataRow["NAME"] = ac.Name;
                    }
                }

                // Saving is inside the try, so an exception on any curve skips the save and no
                // file is written.
                if (featureSet.Features.Count > 0)
                {
                    featureSet.Projection = DotSpatial.Projections.KnownCoordinateSystems.Geographic.World.WGS1984;
                    string name = shpFileName + ".shp";
                    string path = Path.Combine(_tempPath, name);
                    featureSet.SaveAs(path, true);
                }

            }
            catch (Exception ex)
            {
                this._exception = ex;
            }
            featureSet = null;
        }
        /// <summary>
        /// Writes all boundaries as one multipolygon feature in _perimeter.shp, named after the
        /// first external boundary; errors propagate to ExportWELBEBEX.
        /// </summary>
        private void AddBoundaries(List<Boundary> LBndExt, List<Boundary> LBndInt)
        {

            // External and internal boundaries go into one multipolygon; when it comes back null
            // nothing is written.
            Teltano.GeoAPI.MultiPolygon polygon = Teltano.GeoAPI.FeatureExtensions.CreateMultiPolygon(LBndExt, LBndInt);
            if (polygon != null)
            {
                try
                {
                    // Uses the Teltano.GeoAPI Featureset and writer rather than DotSpatial, unlike
                    // the line exports above.
                    Featureset fe = new Featureset(Teltano.GeoAPI.GeometryType.MultiPolygon);
                    fe.CoordinateType = Featureset.Coordinate_Type.Regular;
                    fe.AddFeature(polygon);

                    Teltano.GeoAPI.MultiPolygon p = fe.GetFeature(0);
                    p.Attributes.Add(new Teltano.GeoAPI.Attribute("CLIENT", this.CLIENT));
                    p.Attributes.Add(new Teltano.GeoAPI.Attribute("FARM", this.FARM));
                    p.Attributes.Add(new Teltano.GeoAPI.Attribute("FIELD", this.FIELD));

                    string shpFileName = "_perimeter";
                    string title = Regex.Replace(LBndExt[0].Name, _regexExpression, "").Trim();

                    // NAME keeps the first external boundary's name as given, without the regex
                    // cleaning applied to the field names.
                    p.Attributes.Add(new Teltano.GeoAPI.Attribute("NAME", LBndExt[0].Name));

                    string name = shpFileName + ".shp";
                    string path = Path.Combine(_tempPath, name);
                    // 4326 is the EPSG code for WGS 84, the same system the line shapefiles use.
                    Writer.SaveAsSHP(fe, path, 4326);
                }
                catch (Exception ex)
                {
                    // Rethrown so ExportWELBEBEX catches it and returns false.
                    throw ex;
                }

            }
        }


    }
}
