/*
 * Copies a shapefile into a destination folder, rebuilding its features from the raw shape index
 * when the loaded feature list cannot be read. The constructor runs the "WELBEBEX-IMP" license
 * check that WelbebexFix requires. Line files become one LineString per part, or a single
 * MultiLineString when there are more shapes than attribute rows. Polygon files become one
 * MultiPolygon per shape, with counter-clockwise rings (IsHoleRing) attached as holes of the outer
 * ring before them. The output file name is made unique, and callers read _fileConverted and
 * _exception after the boolean result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Teltano.Licensing;

using DotSpatial.Data;
using DotSpatial.Topology;

namespace Teltano.WELBEBEX
{
    public class WELBEBEX_IMPORT
    {
        public bool authorized { get; private set; }
        public Exception _exception;
        /// <summary>
        /// Path of the written file after success; after a failure it is set back to the input
        /// shapefile path.
        /// </summary>
        public string _fileConverted = string.Empty;
        string _folderDest = string.Empty;
        public WELBEBEX_IMPORT(string secret, string folderDest)
        {

            LicenseProvider.Initialize(secret);
            authorized = LicenseProvider.ValidateFeature("WELBEBEX-IMP");

            this._folderDest = folderDest;
        }
        /// <summary>
        /// Returns true only when a non-empty feature set was saved; every error, including the
        /// license check, ends in false with _exception set.
        /// </summary>
        public bool WelbebexFix(string shapefile)
        {
            IFeatureSet fsBase = null;
            IFeatureSet fsWorker = null;
            try
            {
                if (!this.authorized)
                {
                    throw LicenseProvider.exception;
                }
                bool createNewFS = false;

                fsBase = FeatureSet.Open(shapefile); ;

                #region Recover Null FeatureSet
                try
                {
                    // Only a probe: if reading Features throws, the geometry is rebuilt from
                    // ShapeIndices below.
                    int x = fsBase.Features.Count;


                }

                catch (Exception)
                {
                    createNewFS = true;
                }

                if (createNewFS)
                {
                    try
                    {
                        // The rebuilt set copies the feature type, coordinate type and attribute
                        // schema from the loaded file.
                        fsWorker = new FeatureSet(fsBase.FeatureType);
                        fsWorker.CoordinateType = fsBase.CoordinateType;

                        fsWorker.CopyTableSchema(fsBase);
                        switch (fsBase.FeatureType)
                        {
                            case FeatureType.Line:
                                bool InvalidIndices = true;
                                // More shapes than attribute rows means features cannot be paired
                                // with rows one to one, so all parts are merged into one feature
                                // below.
                                if (fsBase.ShapeIndices.Count > fsBase.DataTable.Rows.Count)
                                {
                                    InvalidIndices = true;
                                }
                                else
                                {
                                    InvalidIndices = false;
                                }

                                List<LineString> l = new List<LineString>();
                                foreach (ShapeRange sr in fsBase.ShapeIndices)
                                {
                                    foreach (PartRange pr in sr.Parts)
                                    {
                                        // A part that throws while being read is skipped and the
                                        // remaining parts are still processed.
                                        try
                                        {
                                            // Parts with a negative start index are skipped.
                                            if (pr.StartIndex >= 0)
                                            {
                                                if (pr.Segments?.Count() >= 1)
                                                {
                                                    List<Coordinate> lstCoord = new List<Coordinate>();

                                                    foreach (Segment seg in pr.Segments)
                                                    {
                                                        // Coordinates are 2D only, so Z and M values are
                                                        // dropped.
                                                        lstCoord.Add(new Coordinate(seg.P1.X, seg.P1.Y));
                                                    }
                                                    Segment segx = pr.Segments.Last();
                                                    // Taking P1 of each segment plus P2 of the last
                                                    // gives n + 1 vertices for n segments, e.g. 3
                                                    // segments give 4 points.
                                                    lstCoord.Add(new Coordinate(segx.P2.X, segx.P2.Y));

                                                    LineString ll = new LineString(lstCoord);
                                                    l.Add(ll);

                                                    // With valid indices each part becomes its own
                                                    // feature; otherwise it is only collected in l.
                                                    if (!InvalidIndices)
                                                    {
                                                        fsWorker.Features.Add(ll);
                                                    }

                                                }
                                            }

                                        }
                                        catch (Exception)
                                        {

                                        }

                                    }

                                }

                                if (InvalidIndices)
                                {
                                    // All parts from every shape form this one feature, while the
                                    // data table still holds all its rows.
                                    MultiLineString mline = new MultiLineString(l.ToArray());
                                    fsWorker.Features.Add(mline);
                                }
                                break;
                            case FeatureType.Polygon:
                                foreach (ShapeRange sr in fsBase.ShapeIndices)
                                {

                                    // Each shape becomes one MultiPolygon feature, so features
                                    // stay matched to data table rows.
                                    List<Polygon> lp = new List<Polygon>();
                                    foreach (PartRange pr in sr.Parts)
                                    {
                                        try
                                        {
                                            if (pr.StartIndex >= 0)
                                            {
                                                // At least three segments are needed to form a ring.
                                                if (pr.Segments?.Count() > 2)
                                                {
                                                    List<Coordinate> lstCoord = new List<Coordinate>();
                                                    foreach (Segment seg in pr.Segments)
                                                    {
                                                        lstCoord.Add(new Coordinate(seg.P1.X, seg.P1.Y));
                                                    }

                                                    // A counter-clockwise ring with no earlier outer
                                                    // ring in the same shape is kept as an outer
                                                    // polygon.
                                                    if (IsHoleRing(lstCoord) && lp.Count > 0)
                                                    {
                                                        // A counter-clockwise ring is a hole of the preceding outer ring.
                                                        Polygon outer = lp[lp.Count - 1];
                                                        List<ILinearRing> rings = new List<ILinearRing>(outer.Holes ?? new ILinearRing[0]);
                                                        // A LinearRing must be closed, so the first vertex
                                                        // is repeated at the end.
                                                        lstCoord.Add(new Coordinate(lstCoord[0].X, lstCoord[0].Y));
                                                        rings.Add(new LinearRing(lstCoord));
                                                        lp[lp.Count - 1] = new Polygon(outer.ExteriorRing, rings.ToArray());
                                                    }
                                                    else
                                                    {
                                                        Polygon poly = new Polygon(lstCoord);

                                                        lp.Add(poly);
                                                    }
                                                }
                                            }

                                        }
                                        catch (Exception)
                                        {

                                        }

                                    }
                                    MultiPolygon mp = new MultiPolygon(lp.ToArray());
                                    fsWorker.Features.Add(mp);
                                }
                                break;
                            // Other feature types add nothing, so the empty-set check below makes
                            // the method fail with "Empty File".
                            default:
                                break;
                        }


                        // The loaded attribute table is reused as is, not copied row by row.
                        fsWorker.DataTable = fsBase.DataTable;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                }
                else
                {
                    fsWorker = fsBase;
                }
                #endregion
                try
                {
                    if (fsWorker.Features.Count > 0)
                    {
                        // Name clashes get a counter before the extension, e.g. field.shp, then
                        // field1.shp, then field2.shp.
                        _fileConverted = Path.Combine(this._folderDest, Path.GetFileNameWithoutExtension(shapefile) + ".shp");
                        int i = 1;
                        while (File.Exists(_fileConverted))
                        {
                            _fileConverted = Path.Combine(this._folderDest, Path.GetFileNameWithoutExtension(shapefile) + i.ToString() + ".shp");
                            i++;

                        }
                        // The projection is taken from the loaded file, so the output keeps the
                        // input's coordinate system.
                        fsWorker.Projection = fsBase.Projection;

                        fsWorker.SaveAs(_fileConverted, true);
                    }
                    else
                    {
                        throw new Exception("Empty File");
                    }


                }
                catch (Exception ex)
                {
                    throw ex;
                }

                fsBase = null;
                fsWorker = null;
                return true;
            }
            catch (Exception ex)
            {

                fsBase = null;
                fsWorker = null;
                // Callers see the input path here, so a failed call still leaves a usable file
                // name.
                _fileConverted = shapefile;
                this._exception = ex;
                return false;
            }


        }

        /// <summary>
        /// Shoelace sum of the ring's edges, wrapping from the last vertex to the first via the
        /// modulo; a positive sum means counter-clockwise with y pointing up. For
        /// (0,0),(1,0),(1,1),(0,1) the terms are 0, 1, 1, 0, so the sum is 2 and the ring counts as
        /// a hole.
        /// </summary>
        private static bool IsHoleRing(List<Coordinate> ring)
        {
            double area = 0;
            for (int i = 0; i < ring.Count; i++)
            {
                Coordinate a = ring[i];
                Coordinate b = ring[(i + 1) % ring.Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            // A zero sum, as for collinear points, returns false, so the ring is treated as an
            // outer ring.
            return area > 0;
        }
    }
}
