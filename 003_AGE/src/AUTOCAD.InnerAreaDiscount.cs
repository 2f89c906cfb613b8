/*
 * Computes an area for a field polygon minus inner polygons and hands it to AutoLISP. Under the
 * command name k63560n70, the user selects lightweight polylines. The first object of the
 * selection set is taken as the outer boundary, and every later polyline with at least two points
 * is treated as an island. AGE_SUBTRACT_ISLANDS receives both, and the second item of its tuple
 * result is written to the LISP variable DESCONTO. Objects are only read, and no license check is
 * made.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGK_Translation_Loader;

namespace AGE
{
    public partial class AUTOCAD
    {
        #region Add area discount
        [CommandMethod("k63560n70")]
        public void descontarAreasInternas()
        {
            /////////////////////////////////////////
            //   Get AutoCAD objects
            /////////////////////////////////////////
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            TypedValue[] filter1 = { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
            SelectionFilter filt = new SelectionFilter(filter1);
            PromptSelectionResult psr = ed.GetSelection(filt);

            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet ssReturned = psr.Value;
                // Objects are opened ForRead only, so this transaction changes nothing in the
                // drawing.
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Area líquida da área do imóvel
                        double area_perimetro = 0;

                        List<Coordinate> multipoly_Main = new List<Coordinate>();

                        // Area Interna - áreas de mata, rios, etc ...
                        List<List<Coordinate>> multipoly_Hole = new List<List<Coordinate>>();

                        for (int j = 0; j < ssReturned.Count; j++)
                        {
                            //obtem as coordenadas das plines
                            ObjectId id = ssReturned.GetObjectIds()[j];

                            Polyline pollOBJ = trans.GetObject(id, OpenMode.ForRead) as Polyline;

                            if (pollOBJ != null)
                            {
                                List<Coordinate> poly = new List<Coordinate>();

                                for (int i = 0; i < pollOBJ.NumberOfVertices; i++)
                                {
                                    poly.Add(new Coordinate(pollOBJ.GetPoint2dAt(i).X, pollOBJ.GetPoint2dAt(i).Y));
                                }
                                // Closed polylines get their first vertex repeated so their rings
                                // end where they start; open ones are passed exactly as drawn.
                                if (pollOBJ.Closed)
                                {
                                    poly.Add(new Coordinate(pollOBJ.GetPoint2dAt(0).X, pollOBJ.GetPoint2dAt(0).Y));
                                }
                                // Selection order decides the roles: index 0 is the main boundary
                                // even if it is smaller than the others. If that object is not a
                                // polyline, the main ring stays empty.
                                if (j == 0)
                                {
                                    multipoly_Main = poly;
                                }
                                else if (poly.Count > 1)
                                {
                                    // Islands need at least two points, so single-vertex polylines
                                    // are dropped.
                                    multipoly_Hole.Add(poly);
                                }
                            }
                        }
                        //calculo da subtração de ilhas, o resultado será a área do imóvel rural
                        area_perimetro = AGENGINE.AGE_SUBTRACT_ISLANDS(multipoly_Main, multipoly_Hole).Item2;

                        // The value goes to the LISP symbol DESCONTO, where LISP code run after
                        // this command can read it; the command itself prints nothing.
                        doc.SetLispSymbol("DESCONTO", area_perimetro);

                        trans.Commit();
                        return;
                    }

                    catch (Autodesk.AutoCAD.Runtime.Exception)
                    {
                        // Any AutoCAD exception ends the command silently, without a message.
                        trans.Abort();
                        return;
                    }
                }
            }
        }
        #endregion     
    }
}
