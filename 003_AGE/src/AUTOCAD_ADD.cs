/*
 * Holds the NRV command, which cuts a lightweight polyline down to a number of vertices the user
 * chooses, and a helper that places a single point entity. The command reads the picked polyline
 * into coordinates, asks for a target count, and lets AGE_SIMPLIFY_TONUM reduce the list. Only a
 * shorter result replaces the original; it is drawn by CriaPlineLayer on the same layer, and the
 * counts before and after are shown. CriaPontoLayer works on its own: it opens its own transaction
 * on the active drawing, adds a DBPoint to model space and sets the drawing-wide point display
 * variables.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using AGK_Translation_Loader;

namespace AGE
{
    public partial class AUTOCAD
    {
        //aeNumberOfVertices
        [CommandMethod("NRV")]
        public void aeNRV()
        {
            // The public command only forwards to the private static routine, which does all the
            // work.
            aeNumberOfVertices();
        }

        /// <summary>
        /// Reduce the number of vertices of a polyline
        /// </summary> 
        private static void aeNumberOfVertices()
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
            try
            {
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@0217_$001"));
                PromptSelectionOptions pso = new PromptSelectionOptions { SingleOnly = true };

                // No closed flag is required here, so open and closed polylines both qualify.
                TypedValue[] filter1 = { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };

                SelectionFilter filt = new SelectionFilter(filter1);

                PromptSelectionResult psr = ed.GetSelection(pso, filt);

                if (psr.Status == PromptStatus.OK)
                {
                    SelectionSet ssReturned = psr.Value;

                    using (Transaction acTrans = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            ObjectId id = ssReturned.GetObjectIds()[0];

                            Polyline plSelected = acTrans.GetObject(id, OpenMode.ForWrite) as Polyline;

                            List<Coordinate> poly = new List<Coordinate>();

                            for (int j = 0; j < plSelected.NumberOfVertices; j++)
                            {
                                poly.Add(new Coordinate(plSelected.GetPoint2dAt(j).X, plSelected.GetPoint2dAt(j).Y));
                            }

                            if (plSelected.Closed)
                            {
                                // The same first Coordinate object is appended again, so a closed
                                // square with 4 vertices gives a count of 5.
                                poly.Add(poly[0]);
                            }

                            // Layer da polyline
                            string layer = plSelected.Layer;

                            // The default is the current count, closing duplicate included, and
                            // zero or negative entries are refused at the prompt. Accepting the
                            // default changes nothing, because the test below needs a smaller
                            // number.
                            var newPn = new PromptIntegerOptions(AGK_Translation_Loader.I18n.TXT("@0217_$003"))
                            {
                                AllowNegative = false,
                                AllowZero = false,
                                DefaultValue = poly.Count,
                                UseDefaultValue = true
                            };

                            PromptIntegerResult prNum = ed.GetInteger(newPn);

                            if (prNum.Status == PromptStatus.OK)
                            {
                                int number = prNum.Value;

                                // A request of, say, 3 for a list of 5 coordinates reaches the
                                // simplifier; a request of 5 or more is ignored without a message.
                                if (number < poly.Count)
                                {
                                    List<Coordinate> pointsReduced = AGENGINE.AGE_SIMPLIFY_TONUM(poly, number);

                                    // The original is replaced only if the simplifier actually
                                    // removed points; otherwise the polyline is left as it was.
                                    if (pointsReduced.Count < poly.Count)
                                    {
                                        //  Erase old polyline
                                        plSelected.Erase();
                                        //  Creat new reduce polyline
                                        CriaPlineLayer(pointsReduced, layer, 0, plSelected.Closed);

                                        // The message shows the coordinate counts before and
                                        // after, closing duplicate included.
                                        MessageBox.Show(AGK_Translation_Loader.I18n.TXT("@0217_$004") + poly.Count.ToString("0") + AGK_Translation_Loader.I18n.TXT("@0217_$005") + pointsReduced.Count.ToString("0"), "Finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }

                            // The commit runs on every path that reaches it, including when
                            // nothing was reduced.
                            acTrans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                            acTrans.Abort();
                        }
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {

            }
        }

        /// <summary>
        /// Creates a DBPoint at PT, with PT.Z as its elevation, in the model space of the active
        /// drawing on layer LAYER, and returns its id. The method starts and commits its own
        /// transaction.
        /// </summary>
        public static ObjectId CriaPontoLayer(Coordinate PT, string LAYER)
        {
            ObjectId perID = ObjectId.Null;

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Open the Block table for read
                BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;

                BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                using (DBPoint acPoly = new DBPoint(new Point3d(PT.X, PT.Y, PT.Z)))
                {
                    acPoly.Layer = LAYER;
                    btr.AppendEntity(acPoly);
                    // The id is already valid once AppendEntity has run, before the point is
                    // registered with the transaction.
                    perID = acPoly.ObjectId;
                    tr.AddNewlyCreatedDBObject(acPoly, true);
                }

                // Set the style for all point objects in the drawing.
                db.Pdmode = 34;
                db.Pdsize = 1;
                // Save the new objects to the database
                tr.Commit();
            }

            return perID;
        }
    }
}
