/*
 * Runs the GORPT command. After a license check it asks for one closed lightweight polyline, with
 * the same selection filter and prompt text as the field subdivision command. The chosen polyline
 * is opened for write, and its vertices are read into a coordinate list that is closed by
 * repeating the first vertex. The transaction is then committed. The steps here create or change
 * no other object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using AGK_Translation_Loader;

namespace AGE
{
    public partial class AUTOCAD
    {
        [CommandMethod("GORPT")]
        public void aeRandomPoints()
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
            //  select only parcel edge
            ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@DIVIDIR_string1"));

            // Group 70 must be exactly 1 or 129, so only closed polylines, with or without
            // linetype generation, pass the filter.
            TypedValue[] filter1 = { new TypedValue((int)DxfCode.Operator, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Operator, "<OR"), new TypedValue((int)DxfCode.Int16, 1), new TypedValue((int)DxfCode.Int16, 129), new TypedValue((int)DxfCode.Operator, "OR>"), new TypedValue((int)DxfCode.Operator, "AND>") };

            // SingleOnly stops after one pick, so the first id of the set is the only one read.
            PromptSelectionOptions pso = new PromptSelectionOptions { SingleOnly = true };

            SelectionFilter filt = new SelectionFilter(filter1);

            PromptSelectionResult psr = ed.GetSelection(pso, filt);

            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet ssReturned = psr.Value;

                using (Transaction acTrans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        List<Coordinate> poly = new List<Coordinate>();

                        ObjectId id = ssReturned.GetObjectIds()[0];

                        Polyline plSelected = acTrans.GetObject(id, OpenMode.ForWrite) as Polyline;

                        // The null check guards the cast. If it fails, the list stays empty and
                        // the transaction still commits.
                        if (plSelected != null)
                        {
                            for (int j = 0; j < plSelected.NumberOfVertices; j++)
                            {
                                poly.Add(new Coordinate(plSelected.GetPoint2dAt(j).X, plSelected.GetPoint2dAt(j).Y));
                            }

                            // The ring is closed explicitly: 4 vertices become 5 coordinates, the
                            // last one equal to the first.
                            poly.Add(new Coordinate(plSelected.GetPoint2dAt(0).X, plSelected.GetPoint2dAt(0).Y));
                        }

                        acTrans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // AutoCAD exceptions are reported in a message box, and the transaction is
                        // aborted.
                        MessageBox.Show(ex.Message.ToString());
                        acTrans.Abort();
                    }
                }
            }
        }
    }
}
