/*
 * Runs the SIM command, which prepares the shared state that the SIMULN form works with and then
 * opens that form. After a login check it creates the covered layer, resets the shared point
 * collections, id lists and numeric parameters, and asks for a closed boundary polyline and a TIN
 * surface. The boundary becomes a NetTopologySuite polygon, and the covered areas are subtracted
 * from it before the form opens modelessly. DefineRetaRef relies on BDID being set by that
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using NetTopologySuite.Geometries;
using AGE;
using AGK_Translation_Loader;

namespace MELROVAN
{
    public partial class SIMULN : System.Windows.Forms.Form
    {
		[CommandMethod("SIM")]
        public void smm()
        {
			// A failed login returns before anything is reset, so earlier shared values stay as
			// they were.
			if (!Teltano.LicenseSystem.CheckLogin()) { return; }
			Cria_Layer(AGENGINE.LAY_COVERED, AGENGINE.RGB_COVERED);
			// These shared fields are reset to their defaults on every run, so values from an
			// earlier session do not carry over.
			PONTOS_ORI = new Point3dCollection();
			PONTOS = new Point3dCollection();
			IDSOFFS = new List<ObjectId>();
			IDSTEMA = new List<ObjectId>();
			SVID = ObjectId.Null;
			SFID = ObjectId.Null;
			BDID = ObjectId.Null;
			CVID = ObjectId.Null;
			MAXSLLNG = 2;
			MAXSLLAT = 2;
			ENTRELIN = 3;
			MINSPA = 1.5;
			MAXSPA = 18;
			MINANG = 172;
			REFESP = 50;
			ESPAMO = 50;
			RAIOGI = 4.8;
			ESPAMOLON = 10;
			BITOLALAT = 1.5;
			TRECHOMIN = 2;
			UPDLON = false;
			UPDLAT = false;
			Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
			Database db = doc.Database;
			// This runs before the covered-area subtraction below reads LLCOVERED.
			ReconheceCovereds();
			ObjectIdCollection SURIDS = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds();
			if (SURIDS.Count > 0)
			{
				ed.WriteMessage("\nSelecione o limite do talhão: ");
				// Only lightweight polylines whose group 70 flag is exactly 1 or 129 pass this
				// filter, and both of those values have the closed bit set.
				TypedValue[] TVALS = new TypedValue[7];
				TVALS.SetValue(new TypedValue(-4, "<AND"), 0);
				TVALS.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
				TVALS.SetValue(new TypedValue(-4, "<OR"), 2);
				TVALS.SetValue(new TypedValue(70, 1), 3);
				TVALS.SetValue(new TypedValue(70, 129), 4);
				TVALS.SetValue(new TypedValue(-4, "OR>"), 5);
				TVALS.SetValue(new TypedValue(-4, "AND>"), 6);
				SelectionFilter FILB = new SelectionFilter(TVALS);
				PromptSelectionResult RESB = ed.GetSelection(FILB); 
				if (RESB.Status == PromptStatus.OK)
				{
					// If several objects are picked, only the first is used as the boundary.
					BDID = RESB.Value.GetObjectIds()[0];
					// A drawing with one surface uses it without asking, while with several the
					// user picks one TIN surface, and cancelling ends the command.
					if (SURIDS.Count > 1)
					{
						PromptSelectionOptions pso = new PromptSelectionOptions();
						pso.MessageForAdding = I18n.TXT("@SLOPES_string4");
						pso.SingleOnly = true;
						TypedValue[] tvs = new TypedValue[1];  
						tvs.SetValue(new TypedValue((int)DxfCode.Start, "TINSURFACE"), 0);
						SelectionFilter FILB2 = new SelectionFilter(tvs);
						PromptSelectionResult RES = ed.GetSelection(pso, FILB2); 
						if (RES.Status == PromptStatus.OK)
						{
							SFID = RES.Value[0].ObjectId;
						}
						else { return; }
					}
					else { SFID = SURIDS[0]; }
					if (SFID != ObjectId.Null)
					{
						
						using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
						{
							try
							{
								// The polygon is cleared first, so any failure below leaves it
								// null and the form is not opened.
								POLBDY_ORI = null;
								Polyline PL = tr.GetObject(SIMULN.BDID, OpenMode.ForWrite) as Polyline;
							    if (PL != null)
							    {
							        List<Coordinate> PTS = new List<Coordinate>();
							        for (int i = 0; i < PL.NumberOfVertices; i++) { PTS.Add(new Coordinate(PL.GetPoint2dAt(i).X, PL.GetPoint2dAt(i).Y)); }
									// The ring is closed if its ends lie more than 0.01 apart; for
									// example, a four-vertex square gains a fifth coordinate equal
									// to the first.
									if (PTS.First().Distance(PTS.Last()) > 0.01) { PTS.Add(PTS[0]); }
									if (PTS.Count > 2) { POLBDY_ORI = new Polygon(new LinearRing(PTS.ToArray())); }
								}
								tr.Commit();
							}
							catch { tr.Abort(); }
						} if (POLBDY_ORI != null) {
							// Buffer(0) rebuilds the boundary as a valid polygon before the
							// overlay operations.
							POLBDY_REG = POLBDY_ORI.Buffer(0);
							foreach (var LL in LLCOVERED)
							{
								Polygon pg = new Polygon(new LinearRing(LL.ToArray()));
								// If subtracting one covered area throws, that area is skipped and
								// the result so far is kept.
								try { POLBDY_REG = POLBDY_REG.Difference(pg.Buffer(0)); } catch { }
							}
							
							PTCURVA = Autodesk.AutoCAD.Geometry.Point3d.Origin;
							// Because the dialog is modeless, the command returns while the form
							// stays open.
							Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new SIMULN());
						}
					}
				}
			}
			else
			{
				MessageBox.Show("É necessário ter ao menos 1 superfície no projeto", "Falta Superfície", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }
        /// <summary>
        /// Erases the previous reference line in SVID and then draws a new one through the boundary
        /// centroid at ANGLINES degrees. It returns the new polyline id, or ObjectId.Null on
        /// failure.
        /// </summary>
        public ObjectId DefineRetaRef(double ANGLINES)
        {
			Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
			ObjectId id = ObjectId.Null;
			using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				try
				{
					if (SIMULN.SVID != ObjectId.Null)
					{
						Polyline PL = tr.GetObject(SIMULN.SVID, OpenMode.ForWrite) as Polyline;
						if (PL != null) { PL.Erase(); }
						SIMULN.SVID = ObjectId.Null;
					}
					Polyline POLR = tr.GetObject(SIMULN.BDID, OpenMode.ForWrite) as Polyline;
					if (POLR != null)
					{
						List<Coordinate> PTS = new List<Coordinate>();
						for (int i = 0; i < POLR.NumberOfVertices; i++) { PTS.Add(new Coordinate(POLR.GetPoint2dAt(i).X, POLR.GetPoint2dAt(i).Y)); }
						if (PTS.First().Distance(PTS.Last()) > 0.01) { PTS.Add(PTS[0]); }
						if (PTS.Count > 2)
						{
							POLBDY_ORI = new Polygon(new LinearRing(PTS.ToArray()));
							// Degrees are converted to radians, so 90 becomes π/2.
							double DAA = ANGLINES / 180 * Math.PI;
							Coordinate CORI = POLBDY_ORI.Centroid.Coordinate;
							Coordinate P1 = PolarPT(CORI, DAA, 99999);
							Coordinate P2 = PolarPT(CORI, DAA + Math.PI, 99999);
							// The segment between the two far points is intersected with the
							// buffered boundary, so only the part inside the boundary is drawn.
							Geometry GEO = new LineString(new List<Coordinate>() { P1, P2 }.ToArray()).Intersection(POLBDY_ORI.Buffer(0));
							// The result goes on layer "0" with color index 7.
							if (GEO != null) { id = CriaPlineLayer(GEO.Coordinates.ToList(), "0", Color.FromColorIndex(ColorMethod.ByAci, 7), 0, false, 0); }
						}
					}
					tr.Commit();
					ed.UpdateScreen();
				}
				catch { tr.Abort(); }
			}
			return id;
        }
	}
	
}
