/*
 * Runs the GOBEZ command. After a license check it shows the BEZIER dialog, reads its choices back
 * from the shared AGENGINE._bezierRet fields, and applies one curve operation to each selected
 * lightweight polyline. Each polyline's 2D vertices become a list of coordinates. That list is
 * smoothed, simplified or densified by an AGENGINE routine and redrawn as a new polyline on the
 * same layer by CriaPlineLayerLWT. The original is erased only when the dialog asked for it and
 * the new polyline was created. All erasures happen in one transaction, so an AutoCAD exception on
 * any polyline undoes the erasures made earlier in the run.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// 
        ///	Smooth curve of polylines
        /// </summary> 
        [CommandMethod("GOBEZ")]
        public void polylines2Bezier()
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

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new BEZIER());

            // The dialog must run first, because these static return fields are the only channel
            // from it. Only RETURN == 1 lets the command go on; any other value ends it with
            // nothing changed.
            if (AGENGINE._bezierRet.RETURN == 1)
            {
                string OPERATION = AGENGINE._bezierRet.OPERATION;

                double BEZIER = AGENGINE._bezierRet.BEZIER;

                double DENSIFY = AGENGINE._bezierRet.DENSIFY;

                double SIMPLIFY = AGENGINE._bezierRet.SIMPLIFY;

                bool DELETE = AGENGINE._bezierRet.DELETE;
            
                bool METHOD = AGENGINE._bezierRet.METHOD;
            
                bool CONTROLSPC = AGENGINE._bezierRet.CONTROLSPC;

                double VTXSPC = AGENGINE._bezierRet.VTXSPC;

                try
                {
                    // Only LWPOLYLINE entities can be picked, which is what the later cast to
                    // Polyline expects for each selected id.
                    TypedValue[] filter1 = { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
                    SelectionFilter filt = new SelectionFilter(filter1);
                    PromptSelectionResult allVisibleLayersResult = ed.GetSelection(filt);

                    if (allVisibleLayersResult.Status == PromptStatus.OK)
                    {
                        SelectionSet allVisibleLayersSet = allVisibleLayersResult.Value;

                        using (Transaction tr = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                for (int i = 0; i < allVisibleLayersSet.Count; i++)
                                {
                                    ObjectId id = allVisibleLayersSet.GetObjectIds()[i];

                                    Polyline plSelected = tr.GetObject(id, OpenMode.ForWrite) as Polyline;

                                    string layer = plSelected.Layer;

                                    var Knots = new System.Collections.Generic.List<NetTopologySuite.Geometries.Coordinate>();

                                    for (int j = 0; j < plSelected.NumberOfVertices; j++)
                                    {
                                        Knots.Add(new NetTopologySuite.Geometries.Coordinate(plSelected.GetPoint2dAt(j).X, plSelected.GetPoint2dAt(j).Y));
                                    }

                                    // A closed polyline repeats its first vertex at the end so the
                                    // curve routines see the closing segment; for example, a
                                    // closed square with 4 vertices gives 5 knots.
                                    if (plSelected.Closed)
                                    {
                                        Knots.Add(Knots[0]);
                                    }

                                    // Only "b", "s" and "d" change the knots. Any other OPERATION
                                    // leaves them as read, so the polyline is redrawn unchanged.
                                    switch (OPERATION)
                                    {
                                        case "b":
                                            Knots = AGENGINE.AGE_BEZIER_CURVE(Knots, BEZIER, CONTROLSPC, VTXSPC);
                                            break;
                                        case "s":
                                            Knots = AGENGINE.AGE_SIMPLIFY_CURVE(Knots, SIMPLIFY);
                                            break;
                                        case "d":
                                            Knots = AGENGINE.AGE_DENSIFY_CURVE(Knots, DENSIFY);
                                            break;
                                    }

                                    // Results with fewer than two points are skipped and the
                                    // original is kept, since no segment can be drawn from them.
                                    if (Knots.Count > 1)
                                    {

                                        ObjectId result = CriaPlineLayerLWT(Knots, layer, 0.0, plSelected.Closed);

                                        // The ObjectId.Null test means the source is removed only
                                        // when its replacement was actually created.
                                        if (DELETE && result != ObjectId.Null)
                                        {
                                            plSelected.Erase();
                                        }
                                    }
                                }

                                tr.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                // The message is shown before Abort, which discards the changes
                                // made through this transaction, such as erasures of earlier
                                // polylines.
                                MessageBox.Show(ex.Message.ToString());
                                tr.Abort();
                            }
                        }
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {

                }
            }
        }
    }
}
