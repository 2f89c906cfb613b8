/*
 * Runs the GOFDV command, which splits one closed field polygon along a line the user draws. The
 * user picks a closed lightweight polyline and two points. The polygon's vertices are read into a
 * closed coordinate ring, and the source polyline is erased inside the transaction. The ring's
 * area is handed to the SPLIT dialog through the static SPLIT.ATOT, and the dialog's answer comes
 * back through AGENGINE._splitRet. On confirmation, AGE_SUBDIVIDE_FIELD returns the pieces, and
 * each is drawn as a closed polyline on the original layer and committed; any other answer aborts
 * and brings the erased polygon back.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// 
        /// aeSubdivideField
        /// 
        /// Subdivide AGE polygons based on a given division line considering the field area.
        /// </summary> 
        [CommandMethod("GOFDV")]
        public void aeSubdivideField()
        {
            /////////////////////////////////////////
            //  Login validation
            /////////////////////////////////////////
            if (!Teltano.LicenseSystem.CheckLogin()) return;


            /////////////////////////////////////////
            //  Get AutoCAD objects
            /////////////////////////////////////////
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            /////////////////////////////////////////
            //  Code
            /////////////////////////////////////////
            ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@DIVIDIR_string1"));

            // The filter keeps LWPOLYLINE entities whose group 70 flags are exactly 1 or 129, that
            // is, closed, with or without linetype generation (128); open polylines cannot be
            // picked.
            TypedValue[] filter1 = { new TypedValue((int)DxfCode.Operator, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Operator, "<OR"), new TypedValue((int)DxfCode.Int16, 1), new TypedValue((int)DxfCode.Int16, 129), new TypedValue((int)DxfCode.Operator, "OR>"), new TypedValue((int)DxfCode.Operator, "AND>") };

            // SingleOnly ends selection after one pick, which is why only the first id of the set
            // is used below.
            PromptSelectionOptions pso = new PromptSelectionOptions { SingleOnly = true };

            SelectionFilter filt = new SelectionFilter(filter1);

            PromptSelectionResult psr = ed.GetSelection(pso, filt);

            if (psr.Status == PromptStatus.OK)
            {
                PromptPointResult pr = ed.GetPoint(AGK_Translation_Loader.I18n.TXT("@DIVIDIR_string2"));

                if (pr.Status == PromptStatus.OK)
                {
                    Point3d ptStart = pr.Value;


                    // The second point is rubber-banded from the first with a dashed line, and
                    // AllowNone = false means Enter cannot skip it.
                    PromptPointOptions ppo = new PromptPointOptions(AGK_Translation_Loader.I18n.TXT("@DIVIDIR_string3"))
                    {
                        BasePoint = ptStart,
                        UseDashedLine = true,
                        UseBasePoint = true,
                        AllowNone = false
                    };

                    PromptPointResult prEnd = ed.GetPoint(ppo);

                    if (prEnd.Status == PromptStatus.OK)
                    {
                        Point3d ptEnd = prEnd.Value;

                        SelectionSet ssReturned = psr.Value;

                        using (Transaction acTrans = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                #region "Seleção única"

                                List<Coordinate> poly = new List<Coordinate>();

                                ObjectId id = ssReturned.GetObjectIds()[0];

                                Polyline plSelected = acTrans.GetObject(id, OpenMode.ForWrite) as Polyline;

                                string layer = plSelected.Layer;

                                if (plSelected != null)
                                {
                                    for (int j = 0; j < plSelected.NumberOfVertices; j++)
                                    {
                                        poly.Add(new Coordinate(plSelected.GetPoint2dAt(j).X, plSelected.GetPoint2dAt(j).Y));
                                    }

                                    // The first vertex is appended again to close the ring
                                    // explicitly, so a field with 4 vertices becomes a ring of 5
                                    // coordinates.
                                    poly.Add(new Coordinate(plSelected.GetPoint2dAt(0).X, plSelected.GetPoint2dAt(0).Y));

                                    // Erasing before the dialog is safe to undo, because the Abort
                                    // on a non-confirming answer belongs to the same transaction
                                    // and restores the polygon.
                                    plSelected.Erase();
                                }

                                // AGE_SUM_AREAS takes a list of rings and returns a list of areas.
                                // Element 0, the single ring's area, is stored where the SPLIT
                                // dialog can read it.
                                SPLIT.ATOT = AGENGINE.AGE_SUM_AREAS(new List<List<Coordinate>>() { poly })[0];

                                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new SPLIT());

                                int RET = AGENGINE._splitRet.RETURN; ;
                                double AREA = AGENGINE._splitRet.AREA;
                                double ROADW = AGENGINE._splitRet.ROADW;
                                bool HASROAD = AGENGINE._splitRet.HASROAD;

                                // Only RETURN == 1 builds the subdivision; any other value aborts
                                // the transaction.
                                if (RET == 1)
                                {
                                    //  Get as coordinates
                                    Coordinate pStart = new Coordinate(ptStart.X, ptStart.Y);
                                    Coordinate pEnd = new Coordinate(ptEnd.X, ptEnd.Y);

                                    // The two picked points keep only X and Y, while AREA, HASROAD
                                    // and ROADW are passed on exactly as the dialog returned them.
                                    foreach (List<Coordinate> item in AGENGINE.AGE_SUBDIVIDE_FIELD(poly, pStart, pEnd, AREA, HASROAD, ROADW))
                                    {
                                        CriaPlineLayerLWT(item, layer, 0, true);
                                    }

                                    acTrans.Commit();
                                    ed.UpdateScreen();
                                }
                                else
                                {
                                    acTrans.Abort();
                                }

                                return;
                                #endregion
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                // An AutoCAD exception is reported in a message box, and the abort
                                // also restores the erased polygon.
                                MessageBox.Show(ex.Message.ToString());
                                acTrans.Abort();
                            }
                        }
                    }
                }
            }
        }
    }
}
