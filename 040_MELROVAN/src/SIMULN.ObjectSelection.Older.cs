/*
 * Lets the user pick one or two open reference curves in the active drawing, clips each against
 * the region geometry held in POLBDY_REG, and draws the clipped part as a new polyline through
 * CriaPlineLayer. The method clears SVID1, SVID2 and SOMBRA, fills SVID1 from the first selected
 * object and, when a second was picked, SVID2 from the second; the returned list holds those ids
 * in that order. Splines, arcs, lines and lightweight polylines each get their own branch that
 * builds a NetTopologySuite line string before the shared intersect-and-draw step. POLBDY_REG must
 * already hold a geometry when this runs, and SINGLEONLY is only switched to false here, when two
 * ids come back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Publishing;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AppExcepcion = Autodesk.AutoCAD.Runtime.Exception;
using NetTopologySuite.Geometries;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Densify;
using NetTopologySuite.Operation.Linemerge;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Surface = Autodesk.AutoCAD.DatabaseServices.Surface;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using Color = Autodesk.AutoCAD.Colors.Color;
using Geometry = NetTopologySuite.Geometries.Geometry;
using NetTopologySuite.Operation;

namespace MELROVAN
{
    public partial class SIMULN : Form
    {
        /// <summary>
        /// Returns an empty list when the prompt is cancelled, one id for a single pick and two ids
        /// when two or more objects are picked; objects past the second are ignored. An id in the
        /// list can be ObjectId.Null when the object matched no branch or no intersection was
        /// drawn, since the add happens regardless.
        /// </summary>
        public List<ObjectId> SelectObjects() {
        Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Database dwg = doc.Database;
            // Reset before the prompt so that a cancelled or failed run leaves no ids from an
            // earlier call in these shared fields.
            SVID1 = ObjectId.Null;
            SVID2 = ObjectId.Null;
            SOMBRA = null;
            List<ObjectId> vv = new List<ObjectId>();            
            
            // The method belongs to a Windows Form, so the active document is locked before
            // selecting and before objects are written through the transaction; the lock is
            // released when the using block ends.
            using(DocumentLock doclock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument()) {
                ed.WriteMessage("\nSelecione a(s) curva(s) de referência: ");
                PromptSelectionOptions pso = new PromptSelectionOptions();
                // The filter accepts lightweight polylines whose group 70 flag is exactly 0 or
                // 128, which excludes closed ones (flag bit 1), plus any spline, arc or line; no
                // other entity type can be picked. "<OR"/"OR>" and "<AND"/"AND>" bracket the
                // nested conditions, and the array size of 12 must match the number of entries.
                TypedValue[] tvc = new TypedValue[12]{ //Bloqueia seleção de elementos inválidos
                                       new TypedValue((int)DxfCode.Operator, "<OR"),
                                       new TypedValue((int)DxfCode.Operator, "<AND"),
                                       new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                                       new TypedValue((int)DxfCode.Operator, "<OR"),
                                       new TypedValue((int)DxfCode.Int16, 0),
                                       new TypedValue((int)DxfCode.Int16, 128),
                                       new TypedValue((int)DxfCode.Operator, "OR>"),
                                       new TypedValue((int)DxfCode.Operator, "AND>"),
                                       new TypedValue((int)DxfCode.Start, "SPLINE"),
                                       new TypedValue((int)DxfCode.Start, "ARC"), 
                                       new TypedValue((int)DxfCode.Start, "LINE"), 
                                       new TypedValue((int)DxfCode.Operator, "OR>")
                                       };
                PromptSelectionResult res;

                SelectionFilter sf = new SelectionFilter(tvc);

                res = ed.GetSelection(pso, sf);

                // Any status other than OK, such as a cancel, skips all work and falls through
                // with vv empty.
                if (res.Status == PromptStatus.OK)
                {
                    using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            Polyline pl = null;
                            // Selection order decides which object feeds SVID1; the index is taken
                            // from the selection set as returned.
                            ObjectId ol = res.Value.GetObjectIds()[0]; //se selecionar mais de 1 pega primeiro
                            DBObject db1 = tr.GetObject(ol, OpenMode.ForWrite);
                            // Types are matched by exact full type name, so a subclass of these
                            // entities would match no branch. The branches are separate ifs, but
                            // at most one can match a given object.
                            if (db1.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Spline")
                            {
                                //Pega as coordenadas da curva dividida em X ts.
                                Polyline3d pl3d = (((Spline)db1).ToPolylineWithPrecision(10)) as Polyline3d;
                                List<Coordinate> ls     = new List<Coordinate>();

                                // Splines are first approximated by a 3D polyline and then
                                // resampled at nearly equal steps of at least 3 drawing units.
                                // Example: a length of 10 gives divisao 3 and distancia 3.33, so
                                // points fall at 0, 3.33, 6.67 and the end point 10. A length
                                // below 3 truncates to 0, the division yields infinity, the loop
                                // body never runs and only the two end points remain.
                                double divisao = Math.Truncate(pl3d.Length / 3);
                                double distancia = pl3d.Length / divisao;
                                ls.Add(new Coordinate(pl3d.StartPoint.X, pl3d.StartPoint.Y));
                                for (double i = distancia; i < pl3d.Length; i = i + distancia)
                                {
                                    ls.Add(new Coordinate(pl3d.GetPointAtDist(i).X,pl3d.GetPointAtDist(i).Y));
                                }
                                ls.Add(new Coordinate(pl3d.EndPoint.X, pl3d.EndPoint.Y));

                                LineString l1 = new LineString(ls.ToArray());
                                
                                // Only the XY part of each point is used, so the clip is a planar
                                // intersection with the region. Only the first component of the
                                // result, GetGeometryN(0), becomes the drawn polyline, so further
                                // pieces of a curve that leaves and re-enters the region are
                                // dropped.
                                Geometry teste = POLBDY_REG.Intersection(l1);

                                if (teste != null)
                                {
                                    // The clipped polyline goes on layer "0" with ACI colour 2;
                                    // what the trailing numeric and boolean arguments control is
                                    // decided inside CriaPlineLayer.
                                    SVID1 = CriaPlineLayer(teste.GetGeometryN(0).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0.0, false, 0.0);
                                }

                            }
                            if (db1.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Line") //também pode ser orientador horizontal
                            {
                                // A straight line needs only its two end points; no intermediate
                                // samples are added.
                                Line ln = db1 as Line;
                                List<Coordinate> ls = new List<Coordinate>();
                                ls.Add(new Coordinate(ln.StartPoint.X, ln.StartPoint.Y));
                                ls.Add(new Coordinate(ln.EndPoint.X, ln.EndPoint.Y));
                                LineString l1 = new LineString(ls.ToArray());
                                Geometry teste = POLBDY_REG.Intersection(l1);
                                if (teste != null)
                                {
                                    SVID1 = CriaPlineLayer(teste.GetGeometryN(0).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0.0, false, 0.0);
                                }
                            }

                            if (db1.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Arc") //também pode ser orientador horizontal
                            {
                                Arc arc = db1 as Arc;
                                // Arcs are sampled at steps of at least 5 units along their
                                // length. Example: a length of 12 gives divisao 2 and distancia 6,
                                // so points at 0, 6 and 12; an arc shorter than 5 gives divisao 0,
                                // an infinite step, and only its two end points.
                                double comp = arc.Length;
                                double divide = comp / 5;
                                double divisao   = Math.Truncate(divide);
                                double distancia = comp / divisao;
                                List<Coordinate> ls = new List<Coordinate>();
                                ls.Add(new Coordinate(arc.StartPoint.X, arc.StartPoint.Y));
                                for (double i = distancia; i < comp; i = i + distancia)
                                {
                                    ls.Add(new Coordinate(arc.GetPointAtDist(i).X, arc.GetPointAtDist(i).Y));
                                }
                                ls.Add(new Coordinate(arc.EndPoint.X, arc.EndPoint.Y));
                                LineString l1 = new LineString(ls.ToArray());
                                Geometry teste = POLBDY_REG.Intersection(l1);
                                
                                if (teste != null)
                                {
                                    SVID1 = CriaPlineLayer(teste.GetGeometryN(0).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0.0, false, 0.0);
                                }
                            }


                            if (db1.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline") //por fim é o mais desafiador
                            {
                                pl = db1 as Polyline;
                                List<Coordinate> ls = new List<Coordinate>();
                                // Only vertex positions are read, so any bulge on a segment is not
                                // sampled and the segment enters the line string as a straight
                                // chord between its vertices.
                                for (int i = 0; i < pl.NumberOfVertices; i++)
                                {

                                    ls.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));

                                }
                                // A two-vertex polyline gets a midpoint inserted. Example:
                                // vertices (0,0) and (10,4) become (0,0), (5,2), (10,4).
                                if (ls.Count == 2)//se o mins é uma linha de 2 pontos, duplica na metade.. Coloca ponto médio entre dois vértices
                                {
                                    ls = new List<Coordinate>() { ls[0], new Coordinate((ls[0].X + ls[1].X) / 2, (ls[0].Y + ls[1].Y) / 2), ls[1] };
                                }
                                LineString l1 = new LineString(ls.ToArray());
                                Geometry teste = POLBDY_REG.Intersection(l1);
                                if (teste != null)
                                {
                                    SVID1 = CriaPlineLayer(teste.GetGeometryN(0).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0.0, false, 0.0);
                                }
                            }
                            // SVID1 is added even if no branch assigned it, which keeps the second
                            // id at index 1 when two objects are picked.
                            vv.Add(SVID1);
                            // The block below repeats the four conversions for the second picked
                            // object and stores the result in SVID2 instead of SVID1; pl is reset
                            // so nothing from the first object carries over.
                            if (res.Value.Count > 1) //Repete para o outro lado da via
                            {
                                ol = res.Value.GetObjectIds()[1];
                                db1 = tr.GetObject(ol, OpenMode.ForWrite);
                                pl = null;
                                if (db1.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Spline")
                                {
                                    //Pega as coordenadas da curva dividida em X ts.
                                    Polyline3d pl3d         = (((Spline)db1).ToPolylineWithPrecision(10)) as Polyline3d;
                                    List<Coordinate> ls     = new List<Coordinate>();

                                    double divisao          = Math.Truncate(pl3d.Length / 3);
                                    double distancia        = pl3d.Length / divisao;
                                    ls.Add(new Coordinate(pl3d.StartPoint.X, pl3d.StartPoint.Y));
                                    for (double i = distancia; i < pl3d.Length; i = i + distancia)
                                    {
                                        ls.Add(new Coordinate(pl3d.GetPointAtDist(i).X,pl3d.GetPointAtDist(i).Y));
                                    }
                                    ls.Add(new Coordinate(pl3d.EndPoint.X, pl3d.EndPoint.Y));

                                    LineString l1 = new LineString(ls.ToArray());

                                    Geometry teste = POLBDY_REG.Intersection(l1);

                                    if (teste != null)
                                    {
                                        SVID2 = CriaPlineLayer(teste.GetGeometryN(0).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0.0, false, 0.0);
                                    }
                                }

                                if (db1.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Line") //também pode ser orientador horizontal
                                {
                                    Line ln = db1 as Line;
                                    List<Coordinate> ls = new List<Coordinate>();
                                    ls.Add(new Coordinate(ln.StartPoint.X, ln.StartPoint.Y));
                                    ls.Add(new Coordinate(ln.EndPoint.X, ln.EndPoint.Y));
                                    LineString l1 = new LineString(ls.ToArray());
                                    Geometry teste = POLBDY_REG.Intersection(l1);
                                    if (teste != null)
                                    {
                                        SVID2 = CriaPlineLayer(teste.GetGeometryN(0).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0.0, false, 0.0);
                                    }
                                }
                                if (db1.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Arc") //também pode ser orientador horizontal
                                {
                                    Arc arc = db1 as Arc;
                                    double comp = arc.Length;
                                    double divide = comp / 5;
                                    double divisao   = Math.Truncate(divide);
                                    double distancia = comp / divisao;
                                    List<Coordinate> ls = new List<Coordinate>();
                                    ls.Add(new Coordinate(arc.StartPoint.X, arc.StartPoint.Y));
                                    for (double i = distancia; i < comp; i = i + distancia)
                                    {
                                        ls.Add(new Coordinate(arc.GetPointAtDist(i).X, arc.GetPointAtDist(i).Y));
                                    }
                                    ls.Add(new Coordinate(arc.EndPoint.X, arc.EndPoint.Y));
                                    LineString l1 = new LineString(ls.ToArray());
                                    Geometry teste = POLBDY_REG.Intersection(l1);

                                    if (teste != null)
                                    {
                                        SVID2 = CriaPlineLayer(teste.GetGeometryN(0).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0.0, false, 0.0);
                                    }
                                }

                                if (db1.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline") //por fim é o mais desafiador
                                {
                                    pl = db1 as Polyline;
                                    List<Coordinate> ls = new List<Coordinate>();
                                    for (int i = 0; i < pl.NumberOfVertices; i++)
                                    {

                                        ls.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));

                                    }
                                    if (ls.Count == 2)//se o mins é uma linha de 2 pontos, duplica na metade.. Coloca ponto médio entre dois vértices
                                    {
                                        ls = new List<Coordinate>() { ls[0], new Coordinate((ls[0].X + ls[1].X) / 2, (ls[0].Y + ls[1].Y) / 2), ls[1] };
                                    }
                                    LineString l1 = new LineString(ls.ToArray());
                                    Geometry teste = POLBDY_REG.Intersection(l1);
                                    if (teste != null)
                                    {
                                        SVID2 = CriaPlineLayer(teste.GetGeometryN(0).Coordinates.ToList(), "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 2), 0.0, false, 0.0);
                                    }
                                }

                                // As with SVID1, the id is added even when it is still
                                // ObjectId.Null.
                                vv.Add(SVID2);
                            }
                        
                            // Commit makes the changes made inside this transaction permanent;
                            // without it the transaction is aborted when the using block disposes
                            // it.
                            tr.Commit();
                            
                        }
                        catch (AppExcepcion)
                        {
                            // On an AutoCAD runtime exception the transaction is rolled back, but
                            // entries already added to vv stay in the list and are still returned.
                            // Other exception types are not caught here and leave the method.
                            tr.Abort();
                        }
                    }
                }


            }
            // SINGLEONLY is set to false only when two ids were collected; with zero or one it
            // keeps whatever value it had before.
            if(vv.Count == 2)
            {
                SINGLEONLY = false;
            }
            return vv;
        }
    }
}
