/*
 * Sets up and runs a terrain simulation inside AutoCAD Civil 3D, built on a Windows Forms form
 * class. The SIM command clears the working fields, restores numeric defaults, prepares the
 * layers, picks a TIN surface into SFID and then opens a modeless SIMULN dialog.
 * SelecionaLimiteTalhao asks for a closed boundary polyline, keeps its id in BDID and turns it
 * into an NetTopologySuite polygon, then subtracts the covered areas in LLCOVERED from it.
 * DefineRetaRef reads BDID again and draws a reference line through the boundary's centroid at a
 * given angle, clipped to the boundary. It therefore needs BDID to have been set first.
 * ConvertSplineToPolylineBuiltIn is a standalone helper that replaces a spline with a polyline in
 * model space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using NetTopologySuite.Geometries;


using AGE;
using Teltano;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using AGK_Translation_Loader;

namespace MELROVAN
{
    public partial class SIMULN : System.Windows.Forms.Form
    {
        /// <summary>
        /// Simula os cenários de troca de tema com base na área coberta atual e o Norte desejado.
        /// </summary>
        [CommandMethod("SIM")]
        public void sim()
        {
            // If the license login check fails, the command returns before any field is reset or
            // any layer is created.
            if (!LicenseSystem.CheckLogin())
            {
                return;
            }
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor oEd = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database dwgdb = dwg.Database;
            // Every collection and id is replaced on each run, so points, offsets and picks from
            // an earlier run do not carry over into a new simulation.
            PONTOS_ORI = new Point3dCollection();
            PONTOS = new Point3dCollection();
            IDSOFFS = new List<ObjectId>();
            IDSTEMA = new List<ObjectId>();
            SVID = ObjectId.Null;
            SFID = ObjectId.Null;            
            CVID = ObjectId.Null;
            // These defaults are written again on every SIM call, so a value changed during an
            // earlier session is lost when the command runs again.
            MAXSLLNG = 2; //m
            MAXSLLAT = 2; //m
            ENTRELIN = 3; //m
            MINSPA = 1.5; // m
            MAXSPA = 18; // m (raio)
            MINANG = 172; //°
            REFESP = 50; // m
            ESPAMO = 50; //m
            RAIOGI = 4.8;
			ESPAMOLON = 10;
			BITOLALAT = 1.5; // - x, x * 1,5 metro
            TRECHOMIN = 2; //m
            // Both update flags start as false for each new run.
            UPDLON = false;
            UPDLAT = false;

            //-----DEFINE CORES             --------------------------------------------

            Cria_Layer(AGENGINE.LAY_COVERED, AGENGINE.RGB_COVERED);
            Cria_Layer("SLOPES_CHECK", System.Drawing.Color.FromArgb(255,255,255));            
            // For any product other than "AGKEZ", the guideline layer's name and color come from
            // Lisp symbols in the drawing. For "AGKEZ" the AGENGINE defaults stay in place.
            if (dwg.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ") {            
	            AGENGINE.LAY_GUIDELINES = dwg.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
	            AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(dwg.GetLispSymbol("COR_LAY_PLANTIO").ToString());
            }
            // The guideline layer is created only after the possible override above, so it gets
            // the final name and color.
            Cria_Layer(AGENGINE.LAY_GUIDELINES, AGENGINE.RGB_GUIDELINES);
            
            //---RECONHECE LINHAS COBERTAS PARA A VISUALIZACAO--------------
            ReconheceCovereds();

            //-----PROCURA A SUPERFICIE ---------------------------------------------

            ObjectIdCollection IDSOBJ = CivilApplication.ActiveDocument.GetSurfaceIds();
            // If the project has no surface, an error box is shown and the dialog never opens.
            if (IDSOBJ.Count > 0)
            {

                // With more than one surface the user must pick a single TIN surface. With exactly
                // one surface, that surface is used without asking.
                if (IDSOBJ.Count > 1)
                {

                    PromptSelectionOptions PSOPOL = new PromptSelectionOptions();
                    PSOPOL.MessageForAdding = I18n.TXT("@SLOPES_string4");
                    PSOPOL.SingleOnly = true;
                    TypedValue[] FLTPOL = { new TypedValue((int)DxfCode.Start, "TINSURFACE") };
                    SelectionFilter FILTPOL = new SelectionFilter(FLTPOL);
                    PromptSelectionResult PSRPOL;

                    PSRPOL = oEd.GetSelection(PSOPOL, FILTPOL);

                    // If the user cancels the pick, the command ends and SFID stays Null.
                    if (PSRPOL.Status == PromptStatus.OK)
                        SFID = PSRPOL.Value[0].ObjectId;
                    else
                        return;

                }
                else
                {

                    SFID = IDSOBJ[0];
                }


                if (SFID != ObjectId.Null)
                {
                    // The dialog is modeless, so the user can still work in the drawing while it
                    // is open.
                    Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new SIMULN());
                }

            }
            else
            {
                MessageBox.Show("É necessário ter ao menos 1 superfície no projeto", "Falta Superfície", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Asks for the field boundary and builds two polygons from it. POLBDY_ORI is the raw
        /// boundary, and POLBDY_REG is that boundary minus each covered area.
        /// </summary>
        public void SelecionaLimiteTalhao()
        {
            Document dwg = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor oEd = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database dwgdb = dwg.Database;

            // The document is locked because this runs from the modeless dialog, outside the
            // command context, and it opens drawing objects.
            DocumentLock docloc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument();
            using (docloc)
            {
                ObjectIdCollection IDSOBJ = CivilApplication.ActiveDocument.GetSurfaceIds();
                if (IDSOBJ.Count > 0)
                {


                    oEd.WriteMessage("\nSelecione o limite do talhão: ");

                    PromptSelectionResult PSR00;
                    // The filter accepts LWPOLYLINE entities whose group code 70 is 1 (closed) or
                    // 129 (closed with linetype generation), so open polylines are rejected.
                    TypedValue[] FLT00 = { new TypedValue((int)DxfCode.Operator, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Operator, "<OR"), new TypedValue((int)DxfCode.Int16, 1), new TypedValue((int)DxfCode.Int16, 129),  new TypedValue((int)DxfCode.Operator, "OR>"), new TypedValue((int)DxfCode.Operator, "AND>") };
                    SelectionFilter FIL00 = new SelectionFilter(FLT00);

                    PSR00 = oEd.GetSelection(FIL00);

                    if (PSR00.Status == PromptStatus.OK)
                    {
                        // When several objects are selected, only the first one becomes the
                        // boundary.
                        BDID = PSR00.Value.GetObjectIds()[0];

                        // The boundary polygon is built only when SIM has already chosen a
                        // surface.
                        if (SFID != ObjectId.Null)
                        {
                            using (Transaction Tx = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                            {
                                try
                                {
                                    // POLBDY_ORI is cleared first, so a failed or invalid
                                    // selection leaves it null and the subtraction step below is
                                    // skipped.
                                    POLBDY_ORI = null;
                                    Polyline PBDY = Tx.GetObject(BDID, OpenMode.ForWrite) as Polyline;
                                    if (PBDY != null)
                                    {
                                        List<Coordinate> LLPBDY = new List<Coordinate>();
                                        for (int i = 0; i < PBDY.NumberOfVertices; i++)
                                        {
                                            // Only the vertex positions are read, so any arc
                                            // segments become straight chords.
                                            LLPBDY.Add(new Coordinate(PBDY.GetPoint2dAt(i).X, PBDY.GetPoint2dAt(i).Y));
                                        }
                                        // An NTS ring must end where it starts. If the last vertex
                                        // is more than 0.01 from the first, the first is appended;
                                        // for example, a 3-vertex triangle becomes 4 coordinates.
                                        if (LLPBDY.First().Distance(LLPBDY.Last()) > 0.01)
                                        {
                                            LLPBDY.Add(LLPBDY[0]);
                                        }
                                        if (LLPBDY.Count > 2)
                                        {
                                            POLBDY_ORI = new Polygon(new LinearRing(LLPBDY.ToArray()));
                                        }
                                    }

                                    Tx.Commit();
                                }
                                catch
                                {
                                    // If any exception occurs, the transaction is aborted and
                                    // POLBDY_ORI keeps whatever value it had when the exception
                                    // happened.
                                    Tx.Abort();
                                }

                            }

                            if (POLBDY_ORI != null)
                            {

                                // Buffer(0) rebuilds the polygon as valid geometry before the
                                // boolean differences are applied.
                                POLBDY_REG = POLBDY_ORI.Buffer(.0);

                                // Each covered coordinate list is closed into a polygon and cut
                                // out of the boundary. If one difference throws, that area is
                                // skipped and the loop goes on with the rest.
                                foreach (List<Coordinate> LLCLT in LLCOVERED)
                                {
                                    Polygon POLCLT = new Polygon(new LinearRing(LLCLT.ToArray()));

                                    try
                                    {
                                        POLBDY_REG = POLBDY_REG.Difference(POLCLT.Buffer(.0));
                                    }
                                    catch { }
                                }

                                // PTCURVA is reset to the origin whenever a new boundary is
                                // accepted.
                                PTCURVA = Point3d.Origin;
                            }
                        }
                    }

                }   //if 
                else
                {
                    MessageBox.Show("É necessário ter ao menos 1 superfície no projeto", "Falta Superfície", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } //using
        }//SelecionaLimiteTalhao
        /// <summary>
        /// Draws a guideline at ANGLINES degrees and returns its id, or ObjectId.Null if nothing
        /// was drawn. The boundary is read from BDID, so SelecionaLimiteTalhao must run first.
        /// </summary>
        public ObjectId DefineRetaRef(double ANGLINES)
        {
            Editor oEd = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            ObjectId oidguide = ObjectId.Null;
            using (Transaction Tx = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // Any polyline still recorded in SVID is erased and the id is cleared before
                    // the new line is drawn.
                    if (SVID != ObjectId.Null)
                    {
                        Polyline PP = Tx.GetObject(SVID, OpenMode.ForWrite) as Polyline;
                        if (PP != null)
                        {
                            PP.Erase();
                        }
                        SVID = ObjectId.Null;
                    }

                    Polyline PBDY = Tx.GetObject(BDID, OpenMode.ForWrite) as Polyline;
                    if (PBDY != null)
                    {
                        List<Coordinate> LLPBDY = new List<Coordinate>();
                        for (int i = 0; i < PBDY.NumberOfVertices; i++)
                        {
                            LLPBDY.Add(new Coordinate(PBDY.GetPoint2dAt(i).X, PBDY.GetPoint2dAt(i).Y));
                        }
                        if (LLPBDY.First().Distance(LLPBDY.Last()) > 0.01)
                        {
                            LLPBDY.Add(LLPBDY[0]);
                        }
                        if (LLPBDY.Count > 2)
                        {
                            POLBDY_ORI = new Polygon(new LinearRing(LLPBDY.ToArray()));

                            // The angle arrives in degrees; for example, 90 becomes π/2 radians.
                            double DIRL = ANGLINES / 180 * Math.PI;

                            Coordinate PTO = POLBDY_ORI.Centroid.Coordinate;
                            // Two points 99999 units away in opposite directions give a line about
                            // 199998 long through the centroid. It crosses the whole boundary as
                            // long as the boundary is smaller than that.
                            Coordinate PTA = PolarPT(PTO, DIRL, 99999);
                            Coordinate PTB = PolarPT(PTO, DIRL + Math.PI, 99999);
                            // Intersecting with the buffered polygon keeps only the part of the
                            // line inside the boundary. If the result has several pieces, their
                            // coordinates are joined into one list below.
                            Geometry GNEWLIN = new LineString(new List<Coordinate>() { PTA, PTB }.ToArray()).Intersection(POLBDY_ORI.Buffer(0));
                            if (GNEWLIN != null)
                            {
                                // The clipped coordinates are drawn on the guideline layer in the
                                // guideline RGB color.
                                oidguide = CriaPlineLayer(GNEWLIN.Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0, false, 0);
                            }
                        }
                    }

                    Tx.Commit();
                    oEd.UpdateScreen();
                }
                catch
                {
                    // If the failure happens before the polyline is created, oidguide is still
                    // Null and that is what gets returned.
                    Tx.Abort();
                }
            }
            return oidguide;
        }
        /// <summary>
        /// Converts a spline into a polyline with a precision of 10 and adds it to model space. It
        /// can also erase the source spline, and it returns the new polyline's id.
        /// </summary>
        public static ObjectId ConvertSplineToPolylineBuiltIn(ObjectId OIDSPL, bool DELETE)
        {

            Document dwg = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database dwgdb = dwg.Database;
            Editor oEd = dwg.Editor;
            ObjectId outoid = ObjectId.Null;
            using (Transaction Tx = dwgdb.TransactionManager.StartTransaction())
            {
                BlockTable BT;
                BT = (BlockTable)Tx.GetObject(dwgdb.BlockTableId, OpenMode.ForRead);
                BlockTableRecord MS;
                MS = (BlockTableRecord)Tx.GetObject(BT[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                // If the id does not refer to a Spline, the cast throws. There is no catch, so the
                // transaction is disposed without committing and nothing is added.
                Spline splent = (Spline)Tx.GetObject(OIDSPL, OpenMode.ForRead);
                Curve cpoly = splent.ToPolylineWithPrecision(10);
                MS.AppendEntity(cpoly);
                Tx.AddNewlyCreatedDBObject(cpoly, true);
                if (DELETE)
                {
                    // The spline was opened ForRead, so it has to be upgraded before it can be
                    // erased.
                    splent.UpgradeOpen();
                    splent.Erase(true);
                }
                Tx.Commit();
                // The id is read after Commit. It was assigned when the polyline was appended to
                // model space, so it already identifies the new entity.
                outoid = cpoly.ObjectId;
            }

            return outoid;
        }
    }
}
