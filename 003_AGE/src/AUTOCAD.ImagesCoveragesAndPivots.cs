/*
 * Provides five AutoCAD commands for georeferenced data: GOIMG inserts a projected TIF as a raster
 * and/or 3D points, GOCVP turns shapefile features into points, GOCVL builds axis polylines from
 * closed coverage outlines, GOALI replaces arcs, circles and lightweight polylines with segmented
 * polylines, and GOPIV draws center-pivot guide and crop lines. Each command checks the license,
 * then shows a modal dialog and reads the user's choices from a static result object
 * (_imageorrefRet, _cvg2ptsRet, _cvg2linRet, _arc2segRet, _pivotlinesRet) only after the dialog
 * closes. The numeric work is done by AGENGINE routines, and these methods pass the results to
 * drawing helpers such as CriaPonto, CriaPlineLayer and CriaPlineLayerLWT. GOIMG stores the
 * drawing's EPSG code in COORDINATES.AE_EPSG_CODE, and GOCVP reads that same field as the target
 * system when it reprojects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;

using OSGeo.OGR;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;

using System.Windows.Forms;
using System.Drawing;
using AGE;
using static AGE.AGENGINE;
using BitMiracle.LibTiff.Classic;
using Teltano.GeoAPI;
using Teltano.Utils;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;

namespace AGE
{
    public partial class AUTOCAD
    {
        // COMANDO PARA INSERIR ARQUIVOS DE IMAGEM
        [CommandMethod("GOIMG")]
        public void PreProcessaImagens()
        {
            // Works on the active drawing. db is read for the stored coordinate system record, and
            // ed is used at the end to zoom to the new content.
            Document ativo_Doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database db = ativo_Doc.Database;
            Editor ed = ativo_Doc.Editor;

            //Licensa
            if (!Teltano.LicenseSystem.CheckLogin()) return;
            // Verificar se o DesenhoTEM SRC (Sistema de Referência de Coordenadas) inserido na propriedades extensíveis
            COORDINATES.AE_EPSG_DESCRIPTION = "NOT FOUND";
            // The description is set to NOT FOUND just before this block and acts as a flag. It
            // becomes FOUND only when the AGE_CS xrecord exists and holds at least one value.
            try
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // GetAt throws an AutoCAD exception when the drawing has no AGE_CS entry. The
                    // empty catch below swallows it, so the flag stays NOT FOUND and the defaults
                    // are used.
                    DBDictionary nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
                    ObjectId idEntry = nod.GetAt("AGE_CS");
                    Xrecord xRec = (Xrecord)tr.GetObject(idEntry, OpenMode.ForRead);

                    // Each TypedValue overwrites the code, so when there are several values the
                    // last one wins. An xrecord with no data leaves the flag unchanged.
                    foreach (TypedValue val in xRec.Data)
                    {
                        COORDINATES.AE_EPSG_CODE = val.Value.ToString();
                        COORDINATES.AE_EPSG_DESCRIPTION = "FOUND";
                    }
                    tr.Commit();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
            }

            // With no stored record, the code and description come from AGE_GETKEY under COO_01
            // and COO_02. The second argument is the default, so 31982 / SIRGAS 2000 / UTM zone
            // 22S is the fallback.
            if (COORDINATES.AE_EPSG_DESCRIPTION != "FOUND")
            {
                COORDINATES.AE_EPSG_CODE = AGE_GETKEY("COO_01", "31982");
                COORDINATES.AE_EPSG_DESCRIPTION = AGE_GETKEY("COO_02", "SIRGAS 2000 / UTM zone 22S");
            }

            // IMPORT IMAGE FILES
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // Only one TIF file can be picked. Cancelling the dialog ends the command
                // silently.
                openFileDialog.Filter = "TIF Files (*.TIF)|*.TIF";
                openFileDialog.Title = "Select TIF File";
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string tifFile = openFileDialog.FileName;
                    // AGE_READ_IMAGE_INFO fills IMGCSYSDATA, which the check below reads. The
                    // image is rejected when index 2 is "0" or when index 3, trimmed and
                    // uppercased, is not PROJECTED; for example " projected " passes but
                    // "Geographic" fails.
                    AGE_READ_IMAGE_INFO(tifFile);
                    if (IMGCSYSDATA[2] == "0" || IMGCSYSDATA[3].Trim().ToUpper() != "PROJECTED")
                    {
                        System.Windows.Forms.MessageBox.Show("As coordenadas de origem deste arquivo são incompatíveis.\nElas devem ser projetadas (e não geográficas) para que a imagem seja inserida",
                            "Coordenadas Incompatíveis", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }

                    //load a form to confirm or set the image prject datum and to predefine the outputs
                    Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new IMAGEORREF());
                    // IMAGEORREF writes its choices into _imageorrefRet when it closes. A RETURN
                    // of 1 is the only value that starts processing; any other value leaves the
                    // drawing untouched.
                    int RETURN = _imageorrefRet.RETURN;
                    Boolean GCSV = _imageorrefRet.GCSV;
                    Boolean GSHP = _imageorrefRet.GSHP;
                    Boolean GIMG = _imageorrefRet.GIMG;
                    Boolean GPTS = _imageorrefRet.GPTS;
                    int SAMPLING = _imageorrefRet.SAMPLING;
                    double SCALING = _imageorrefRet.SCALING;
                    string IMGTYPE = _imageorrefRet.IMGTYPE;


                    if (RETURN == 1)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // AGE_IMAGE_PROCESSING returns a tuple: the bitmap path, origin
                        // coordinates, two resolution values, the rotation angle (Item8) and a
                        // list of x,y,z triples (Item9). These feed the raster and point steps
                        // below.
                        var imageprocRet = AGE.AGENGINE.AGE_IMAGE_PROCESSING(tifFile, GCSV, GSHP, GIMG, GPTS, SAMPLING, SCALING, IMGTYPE);
                        string bitmapFile = imageprocRet.FILE;
                        List<double> originCoords = imageprocRet.COORDS_DXF;
                        double resoX = imageprocRet.RESOLUTION_DXF;
                        double resoY = imageprocRet.RESOLUTION_SCALED;
                        double rotAngle = imageprocRet.Item8;
                        List<List<double>> olist = imageprocRet.Item9;
                        if (GIMG)
                        {
                            // The string "NULL" marks that no bitmap file was produced, so no
                            // raster is inserted.
                            if (bitmapFile != "NULL")
                            {
                                // The insertion point is the origin moved down by resoY, while the
                                // rotation pivots on the unshifted origin. For example, an origin
                                // of (500000, 7000000) with resoY 1200 is inserted at (500000,
                                // 6998800) and then rotated by rotAngle about (500000, 7000000).
                                List<double> coords_temp = new List<double>() { originCoords[0], originCoords[1] - resoY };
                                RotacionaRaster(InsereRaster(bitmapFile, coords_temp, resoX, resoY, 0), originCoords, rotAngle);
                            }
                        }

                        if (GPTS)
                        {
                            // Each entry must hold at least three values, read as X, Y and Z, and
                            // every entry becomes one point.
                            foreach (List<double> ptc in olist)
                            {
                                // INSERE PONTO
                                CriaPonto(new Point3d(ptc[0], ptc[1], ptc[2]));
                            }
                        }
                        // Zooms only when something may have been drawn. The cursor is reset here
                        // only on the processing path.
                        if (GIMG || GPTS)
                        {
                            ed.ZoomExtents();
                        }
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }
                }
            }
        }
        // COMANDO PARA CONVERTER SHAPEFILE EM COORDENADAS
        [CommandMethod("GOCVP")]
        public void aeCvgAsPt()
        {
            // LICENÇA
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "SHP Files (*.SHP)|*.SHP";
                openFileDialog.Title = "Select SHP File";
                openFileDialog.Multiselect = false;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // AGE_LOAD_SHP returns the geometry type, field list, per-feature vertex lists
                    // (POINTS), per-feature attribute rows (ATTS) and a flat list (POINTS2) used
                    // by the polygon "centers only" option.
                    var readSHP = AGENGINE.AGE_LOAD_SHP(openFileDialog.FileName);
                    string TIPOGEOM = readSHP.TYPE;
                    List<List<string>> LNOMTIP = readSHP.FIELDS;
                    List<List<Coordinate>> GEOM = readSHP.POINTS;
                    List<List<string>> ATTRIBUTES = readSHP.ATTS;

					List<Coordinate> GEOM2 = readSHP.POINTS2;
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    CVG2PTS.LNOMTIP = LNOMTIP;
                    CVG2PTS.TIPOGEOM = TIPOGEOM;
                    // Check SHP Geometry Type
                    if (TIPOGEOM != "NULL")
                    {
						// A TYPE of "NULL" skips the dialog, so nothing is drawn for that file.
						Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new CVG2PTS());

						int RETURN = _cvg2ptsRet.RETURN;
						Boolean CTRONLY = _cvg2ptsRet.CTRONLY;

						if (RETURN == 1)
						{
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

							// NRFIELD selects the attribute column used as height. A value of -1
							// means no column, and every point then gets Z 0.
							int attr = _cvg2ptsRet.NRFIELD;
							// Coordinates are reprojected from EPSG 4326 (WGS 84 geographic) into
							// the drawing's EPSG code held in COORDINATES.AE_EPSG_CODE.
							int epsg = Convert.ToInt32(COORDINATES.AE_EPSG_CODE);

							// Only polygon files with CTRONLY use POINTS2. Here ATTRIBUTES is
							// indexed by the same position, so the point at index k takes its
							// height from attribute row k.
							if (CTRONLY && TIPOGEOM == "Polygon")
							{
								List<Coordinate> convertedPts = CS_Convertion.Reproject(GEOM2, 4326, epsg);
								for (int loop_position = 0; loop_position < convertedPts.Count; loop_position++)
								{
									double height = 0;
									if (attr != -1)
									{
										// The height is parsed with the current culture. An
										// unparsable value or a missing index is swallowed and
										// leaves the height at 0; for example "12" gives Z 12 and
										// "abc" gives Z 0.
										try { height = Convert.ToDouble(ATTRIBUTES[loop_position][attr]); } catch { }
									}

									CriaPonto(new Point3d(convertedPts[loop_position].X, convertedPts[loop_position].Y, height));
								}
							}
							else
							{
								// In every other case, each feature's vertex list is reprojected
								// on its own, and all of its vertices become points sharing that
								// feature's height.
								for (int loop_position = 0; loop_position < GEOM.Count; loop_position++)
								{
									double height = 0;
									if (attr != -1)
									{
										try { height = Convert.ToDouble(ATTRIBUTES[loop_position][attr]); } catch { }
									}

									List<Coordinate> convertedObj = CS_Convertion.Reproject(GEOM[loop_position], 4326, epsg);
									foreach (var converted_obj in convertedObj)
									{
										CriaPonto(new Point3d(converted_obj.X, converted_obj.Y, height));
									}
								}
							}

							// Zooms to show the new points and then restores the normal cursor.
							EditorExtension.ZoomExtents(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor);
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						}
					}
                }
            }
        }

        // COMANDO PARA CRIAR EIXOS HIPOTÉTICOS PARA OS COVERAGES
        [CommandMethod("GOCVL")]
        public void eixos_coverages()
        {
            Document ativo_Doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = ativo_Doc.Editor;
            Database db = ativo_Doc.Database; ;
            // Licença Provisória
            if (!Teltano.LicenseSystem.CheckLogin()) return;
            // Load Form
            int RETURN = 0; int METODO = 0;
            try
            {
                // The CVG2LIN dialog reports RETURN and METODO through _cvg2linRet. If it raises
                // an AutoCAD exception, the text is shown and RETURN stays 0, so the command does
                // nothing more.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new CVG2LIN());
                RETURN = _cvg2linRet.RETURN;
                METODO = _cvg2linRet.METODO;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            if (RETURN == 1)
            {
                // Create Layer of Outputs
                Cria_Layer("AXS COVERAGES", System.Drawing.Color.FromArgb(0, 255, 255));
                // The prompt asks for coverages. Picks that are not lightweight polylines are
                // dropped later by the as cast.
                ed.WriteMessage("\nSelecione as coverages: ");
                TypedValue[] acTypValAr = new TypedValue[1];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter filter = new SelectionFilter(acTypValAr);
                PromptSelectionResult acSSPrompt = ed.GetSelection();
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;
                    // A single transaction covers reading the outlines and creating the axis
                    // polylines. It is committed at the end, or aborted on an AutoCAD exception.
                    Transaction trans = db.TransactionManager.StartTransaction();
                    using (trans)
                    {
                        try
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            // Get all polylines selected
                            List<List<Coordinate>> ojbStore = new List<List<Coordinate>>();
                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                List<Coordinate> ptsList = new List<Coordinate>();
                                // The object id array is fetched again on each pass, and entry i
                                // is taken from it.
                                ObjectId acEntId = acSSPrompt.Value.GetObjectIds()[i];
                                Polyline acEnt = trans.GetObject(acEntId, OpenMode.ForRead) as Polyline; // AS CAST
                                if (acEnt != null)
                                {
                                    // Carrega os pontos da polilinha
                                    for (int v = 0; v < acEnt.NumberOfVertices; v++)
                                    {
                                        // Only the 2D vertex positions are kept. Bulges are
                                        // ignored, so an arc segment contributes just its end
                                        // vertices.
                                        ptsList.Add(new Coordinate(acEnt.GetPoint2dAt(v).X, acEnt.GetPoint2dAt(v).Y));

                                    }

                                    // A polyline counts as a coverage ring when it is flagged
                                    // closed or its first and last vertices are less than 0.1
                                    // drawing units apart. For example, ends at (0,0) and (0.05,0)
                                    // qualify, while open lines with distant ends are skipped.
                                    if (acEnt.Closed || (ptsList.First().Distance(ptsList.Last()) < 0.1))
                                    {
                                        ojbStore.Add(ptsList);
                                    }
                                }
                            }
                            // Generate the Axis
                            List<List<Coordinate>> AXSLIST = AGE_CVG2AXS(ojbStore, METODO);
                            // AGE_CVG2AXS turns the rings into axis point lists using the chosen
                            // METODO. Each list is drawn as a polyline on the AXS COVERAGES layer.
                            foreach (List<Coordinate> pts in AXSLIST)
                            {
                                CriaPlineLayer(pts, "AXS COVERAGES", 0, false, 0);
                            }
                            // Update
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            // Commits the axis polylines together with the transaction.
                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // On an AutoCAD exception, the message is shown and the transaction is
                            // aborted, discarding all axes created so far.
                            MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                        }
                    }
                }
            }
        }

        // COMANDO PARA TRANSFORMAR ARCOS EM SEGMENTOS
        [CommandMethod("GOALI")]
        public static void ARC2RETA()
        {
            Document ativo_Doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = ativo_Doc.Editor;
            Database db = ativo_Doc.Database;
            // Licença Provisória
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            // Load Menu
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new ARC2SEG());

            // Nothing happens unless the ARC2SEG dialog returns 1. ANGDEC is then converted from
            // degrees to radians into THETA; for example, 5 degrees becomes about 0.0873.
            if (_arc2segRet.RETURN == 1)
            {
                // THETA => angdiv
                double THETA = _arc2segRet.ANGDEC / 180.0 * Math.PI;

                // Get Only arc, circle and lwpolylines
                TypedValue[] acTypValAr = new TypedValue[5];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Int16, "<OR"), 0);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "ARC"), 1);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "CIRCLE"), 2);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 3);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Int16, "OR>"), 4);
                SelectionFilter filter = new SelectionFilter(acTypValAr);
                // Every picked entity is examined, but only arcs, circles and lightweight
                // polylines are replaced. Other entities pass through unchanged.
                PromptSelectionResult acSSPrompt = ed.GetSelection();
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;
                    // All replacements share one transaction, so an AutoCAD exception aborts every
                    // conversion in this run, including the erasures.
                    Transaction trans = db.TransactionManager.StartTransaction();
                    using (trans)
                    {
                        try
                        {
                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId acEntId = acSSPrompt.Value.GetObjectIds()[i];
                                // Extended AGKX data is read before the entity is erased. It is
                                // then attached to the replacement polyline that CriaPlineLayerLWT
                                // returns, so the replacement keeps it.
                                List<string> AGKXCOL = Get_AGKXData(acEntId);
                                DBObject acEnt = trans.GetObject(acEntId, OpenMode.ForWrite);
                                // Type names are compared exactly, so only these three classes
                                // match and types derived from them do not.
                                if (acEnt.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Arc")
                                {
                                    Arc acArc = acEnt as Arc; // AS CAST
                                    if (acArc != null)
                                    {
                                        // PARÂMETROS DO ARCO
                                        double acArcAngulo_ini = acArc.StartAngle;
                                        // Arc angles are in radians as AutoCAD stores them. CCW is
                                        // set true because an AutoCAD arc always runs
                                        // counterclockwise from its start angle to its end angle.
                                        double acArcAngulo_fim = acArc.EndAngle;
                                        string acArcLayer = acArc.Layer;
                                        Point3d acArcCentro = acArc.Center;
                                        double acArcRaio = acArc.Radius;

                                        AGE_GEOMETRY new_AGE_GEOMETRY = new AGE_GEOMETRY();
                                        new_AGE_GEOMETRY.CENTRO = new Coordinate(acArcCentro.X, acArcCentro.Y);
                                        new_AGE_GEOMETRY.RAIO = acArcRaio;
                                        new_AGE_GEOMETRY.ANGINI = acArcAngulo_ini;
                                        new_AGE_GEOMETRY.ANGFIN = acArcAngulo_fim;
                                        new_AGE_GEOMETRY.CCW = true;

                                        // AGE_ARC2SEGS divides the arc using THETA and 0.5. The
                                        // result is drawn open (the fourth argument is false here,
                                        // true for circles and acPolyline.Closed for polylines) on
                                        // the arc's own layer before the arc is erased.
                                        Set_AGKXData(CriaPlineLayerLWT(AGE_ARC2SEGS(new_AGE_GEOMETRY, THETA, 0.5), acArcLayer, 0, false, false, false, 0), AGKXCOL);
                                        acArc.Erase();
                                    }
                                } // ARC

                                if (acEnt.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Circle")
                                {
                                    Circle acCircle = acEnt as Circle; // AS CAST
                                    if (acCircle != null)
                                    {
                                        // PARÂMETROS DO CÍRCULO
                                        string acCircleLayer = acCircle.Layer;
                                        Point3d acCircleCentro = acCircle.Center;
                                        double acCircleRaio = acCircle.Radius;

                                        AGE_GEOMETRY new_AGE_GEOMETRY = new AGE_GEOMETRY();
                                        new_AGE_GEOMETRY.CENTRO = new Coordinate(acCircleCentro.X, acCircleCentro.Y);
                                        new_AGE_GEOMETRY.RAIO = acCircleRaio;

                                        // A circle needs only its center and radius. Its segmented
                                        // version is drawn closed on the circle's layer.
                                        Set_AGKXData(CriaPlineLayerLWT(AGE_CIRC2SEGS(new_AGE_GEOMETRY, THETA, 0.5), acCircleLayer, 0, true, false, false, 0), AGKXCOL);
                                        acCircle.Erase();
                                    }
                                } // CIRCLE

                                if (acEnt.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    Polyline acPolyline = acEnt as Polyline;
                                    List<AGE_GEOMETRY> percurso_pts = new List<AGE_GEOMETRY>();
                                    AGE_GEOMETRY PTS = new AGE_GEOMETRY();
                                    if (acPolyline != null)
                                    {
                                        // PARÂMETROS DA POLYLINE
                                        string acLWpolyLayer = acPolyline.Layer;
                                        // PERCORRE A POLYLINE PARA EXTRAIR OS SEGMENTOS
                                        int t = 1;
                                        // An open polyline with n vertices has n-1 segments, while
                                        // a closed one has n because its last segment returns to
                                        // the first vertex. For example, 4 vertices give j = 0..2
                                        // when open and j = 0..3 when closed.
                                        if (acPolyline.Closed) t = 0;
                                        for (int j = 0; j < acPolyline.NumberOfVertices - t; j++)
                                        {
                                            // Any segment that is not an arc is read as a straight
                                            // line segment.
                                            if (acPolyline.GetSegmentType(j) == SegmentType.Arc)
                                            {
                                                CircularArc2d acCircArc = acPolyline.GetArcSegment2dAt(j);
                                                Point2d acArcCenter = acCircArc.Center;
                                                double acArcRadius = acCircArc.Radius;

                                                PTS = new AGE_GEOMETRY();
                                                PTS.TIPO = "A";
                                                PTS.CENTRO = new Coordinate(acArcCenter.X, acArcCenter.Y);
                                                PTS.RAIO = acArcRadius;
                                                // Start and end angles are recomputed with angpts
                                                // from the center to each endpoint. CCW is set false
                                                // only for clockwise bulges; otherwise it keeps the
                                                // value set by new AGE_GEOMETRY.
                                                double ANGINI = AGENGINE.angpts(PTS.CENTRO, new Coordinate(acCircArc.StartPoint.X, acCircArc.StartPoint.Y));
                                                double ANGFIN = AGENGINE.angpts(PTS.CENTRO, new Coordinate(acCircArc.EndPoint.X, acCircArc.EndPoint.Y));
                                                PTS.ANGINI = ANGINI;
                                                PTS.ANGFIN = ANGFIN;
                                                if (acCircArc.IsClockWise) PTS.CCW = false;
                                                percurso_pts.Add(PTS);
                                            } else
                                            {
                                                LineSegment2d acLinseg = acPolyline.GetLineSegment2dAt(j);
                                                Point2d acPt1 = acLinseg.StartPoint;
                                                Point2d acPt2 = acLinseg.EndPoint;
                                                Coordinate acPt1_ = new Coordinate(acPt1.X, acPt1.Y);
                                                Coordinate acPt2_ = new Coordinate(acPt2.X, acPt2.Y);
                                                PTS = new AGE_GEOMETRY();
                                                PTS.TIPO = "L";
                                                // Line segments keep just their two endpoints,
                                                // tagged "L", so AGE_POLY2SEGS can tell them apart
                                                // from the "A" arc entries.
                                                PTS.COORDS = new List<Coordinate>() { acPt1_, acPt2_ };
                                                percurso_pts.Add(PTS);
                                            }

                                        }
                                        // The segments are passed in vertex order so that
                                        // AGE_POLY2SEGS rebuilds one continuous path. The path
                                        // stays closed if the source polyline was closed.
                                        Set_AGKXData(CriaPlineLayerLWT(AGE_POLY2SEGS(percurso_pts, THETA, 0.5), acLWpolyLayer, 0, acPolyline.Closed, false, false, 0), AGKXCOL);
                                        acPolyline.Erase();
                                    }
                                } // LWPOLYLINE
                            }
                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                        }
                    }
                }
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        // COMANDO PARA CRIAR PIVOTLINES
        [CommandMethod("GOPIV")]
        public void aePivotLines()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database; ;

            // The product description is read from the LISP symbol. If reading it throws, the
            // symbol is set to AGKEZ, so the check below then keeps the current layer fields.
            try
            {
                string productDescription = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // For any product other than AGKEZ, layer names and colors come from the NOM_LAY_* and
            // COR_LAY_* LISP symbols, with colors parsed by AGE_STR2COLOR. Otherwise LAY_* and
            // RGB_* keep the values they already hold.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                // Camadas e Cores de Saída LAY_GUIDELINES
                LAY_GUIDELINES = doc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                RGB_GUIDELINES = AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_PLANTIO").ToString());
                LAY_CROPLINES = doc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
                RGB_CROPLINES = AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_COLHEITA").ToString());
                LAY_FIELDS = doc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
                RGB_FIELDS = AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_TALHOES").ToString());
            }

            // The guideline and field layers are created before anything is drawn on them.
            Cria_Layer(LAY_GUIDELINES, RGB_GUIDELINES);
            Cria_Layer(LAY_FIELDS, RGB_FIELDS);

            PromptPointResult pResult = ed.GetPoint("\nPonto central do pivô: ");

            if (pResult.Status == PromptStatus.OK)
            {
                Point3d PtCentro = pResult.Value;
                // PIVOTLINES.P_CEN and P_RAD are static and are set before the dialog is created.
                // P_CEN is also the center passed to AGE_PIVOT.
                PIVOTLINES.P_CEN = new Coordinate(PtCentro.X, PtCentro.Y);
                PromptPointOptions PptOpts = new PromptPointOptions("\nIndique o raio ou [Enter] para ignorar: ");
                PptOpts.BasePoint = PtCentro;
                PptOpts.UseDashedLine = true;
                PptOpts.UseBasePoint = true;
                // AllowNone lets the user press Enter instead of picking a radius point, and the
                // dashed rubber band starts from the pivot center.
                PptOpts.AllowNone = true;
                PromptPointResult result = ed.GetPoint(PptOpts);

                if (result.Status == PromptStatus.OK)
                {
                    Point3d PtRaio = result.Value;
                    PIVOTLINES.P_RAD = new Coordinate(PtRaio.X, PtRaio.Y);
                }
                else
                {
                    // On Enter, Escape or any other non-OK status, the radius point is recorded as
                    // (0,0).
                    PIVOTLINES.P_RAD = new Coordinate(0, 0);
                }

                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new PIVOTLINES());

                // The PIVOTLINES dialog results are read only when it returns 1. TIPO selects
                // wheel-track circles (R) or pivot lines (C, L or M).
                if (AGENGINE._pivotlinesRet.RETURN == 1)
                {
                    string TIPO = _pivotlinesRet.TIPO;
                    double REXTERNO = _pivotlinesRet.REXTERNO;
                    double ANGCARR = _pivotlinesRet.ANGCARR;
                    double LARGCARR = _pivotlinesRet.LARGCARR;
                    double ESPVER = _pivotlinesRet.ESPVER;
                    double ESPLIN = _pivotlinesRet.ESPLIN;
                    double ANGLIN = _pivotlinesRet.ANGLIN;
                    double RCENTRAL = _pivotlinesRet.RCENTRAL;
                    int RECUO_COLHEITA = _pivotlinesRet.RECUO;
                    Boolean TEMCARR = _pivotlinesRet.TEMCARR;
                    string RODADOS = _pivotlinesRet.RODADOS;

                    // CÍRCULOS DO RODADO
                    if (TIPO == "R")
                    {
                        // Converte a lista de rodados selecionados em List<double>
                        string[] arrROD = RODADOS.Split(',');
                        List<double> lROD = new List<double>();
                        foreach (string rod in arrROD)
                        {
                            try
                            {
                                double rod_ = Convert.ToDouble(rod.Trim());
                                lROD.Add(rod_);
                            }
                            catch { }
                        }
                        foreach (double radius in lROD)
                        {
                            // AGE_CIRCLE is given the center, the radius and 5.0. A circle is
                            // drawn on layer "0" only when it yields more than one point.
                            List<Coordinate> pCIRCLE = AGE_CIRCLE(new Coordinate(PtCentro.X, PtCentro.Y), radius, 5.0);
                            if (pCIRCLE.Count > 1)
                            {
                                CriaPlineLayerLWT(pCIRCLE, "0", 0, false, false, false, 0);
                            }
                        }
                    } // IF RODADOS

                    // PIVÔ CÍRCULO, LINEAR E MANCHAL DE COLHEITA
                    if (TIPO == "C" | TIPO == "L" | TIPO == "M")
                    {
                        // Types C, L and M all go through AGE_PIVOT, which uses the radii, line
                        // and row spacing, line angle, carriage settings and harvest setback. It
                        // returns separate guide-line and crop-line lists; any other TIPO draws
                        // nothing here.
                        var ret = AGE_PIVOT(TIPO, PIVOTLINES.P_CEN, REXTERNO, RCENTRAL,
                                    ESPLIN, ESPVER, ANGLIN, TEMCARR, ANGCARR, LARGCARR, RECUO_COLHEITA);
                        List<List<Coordinate>> GUIDELINES = ret.LGUIDELINES;
                        List<List<Coordinate>> CROPLINES = ret.LCROPLINES;
                        //--------------------------------------------------
                        // Desenhando bordas de plantio
                        //--------------------------------------------------
                        foreach (var pts in GUIDELINES)
                        {
                            // Guide lines are drawn as open polylines on the guideline layer.
                            CriaPlineLayerLWT(pts, LAY_GUIDELINES, 0, false, false, false, 0.0);
                        }
                        //--------------------------------------------------
                        // Desenhando polilinhas de colheita
                        //--------------------------------------------------
                        foreach (var arc in CROPLINES)
                        {
                            // Crop lines are drawn as closed polylines on the LAY_FIELDS layer,
                            // which was created above.
                            CriaPlineLayerLWT(arc, LAY_FIELDS, 0, true, false, false, 0.0);
                        }
                    }
                }
            }
        }
    }
}
