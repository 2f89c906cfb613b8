/*
 * Lets the user pick up to two reference curves in the active drawing and turns each one into a
 * guideline polyline clipped to POLBDY_REG. SelectObjects limits the prompt to lines, arcs,
 * splines and open lightweight polylines. It converts splines among the first two picks in a
 * committed transaction of their own. In a second transaction it samples each curve into a
 * NetTopologySuite LineString, intersects it with POLBDY_REG and passes the first resulting piece
 * to CriaPlineLayer on the AGENGINE guideline layer and color. The new ids are kept in SVID1 and
 * SVID2 and returned in that order, and SINGLEONLY is cleared when two entries were collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using AGE;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

using Microsoft.Win32;
using NetTopologySuite.Geometries;
using Cad = Autodesk.AutoCAD.ApplicationServices.Application;


namespace MELROVAN
{
    public partial class SIMULN : Form
    {
        /// <summary>
        /// Returns one entry per processed pick, with SVID1 first and SVID2 second. The list is
        /// empty when the prompt is not OK or the first entity throws before its entry is added. An
        /// entry is ObjectId.Null when the curve's type matched no branch or no intersection was
        /// drawn. Ids after the second one in the selection set are ignored.
        /// </summary>
        public List<ObjectId> SelectObjects() //Pegar objeto de referência
        {
            Document doc = Application.DocumentManager.MdiActiveDocument; //Definir documento como o documento ativo
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor; //editor ed = documento.editor;
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            // These are cleared first, so a pick that produces no guideline leaves ObjectId.Null
            // here instead of an id from an earlier call.
            SVID1 = ObjectId.Null;
            SVID2 = ObjectId.Null;
            SOMBRA = null;
            List<ObjectId> SELECTED = new List<ObjectId>();

            // The lock covers the prompt and both transactions, so the drawing database can be
            // written from the form's code. It is released before SINGLEONLY is updated.
            using (doc.LockDocument())
            {
               
                ed.WriteMessage("\nSelecione a(s) curva(s) de referência: ");

                PromptSelectionOptions Option = new PromptSelectionOptions();

                // The filter reads as (LWPOLYLINE with group 70 equal to 0 or 128) OR SPLINE OR
                // ARC OR LINE. Group 70 holds the lightweight polyline flags. The exact values 0
                // and 128 both leave the closed bit 1 unset, so a closed polyline such as 1 or 129
                // is rejected, while the linetype-generation bit 128 is accepted.
                TypedValue[] TypeVal = new TypedValue[] //Selecione uma polilinha aberta, representação de intersecção entre as FAIXAS e o Polígono do REGRAMENTO
                {
                    new TypedValue((int)DxfCode.Operator, "<OR"),
                    new TypedValue((int)DxfCode.Operator, "<AND"),
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                    new TypedValue((int)DxfCode.Operator, "<OR"),
                    new TypedValue(70, 0),
                    new TypedValue(70, 128),
                    new TypedValue((int)DxfCode.Operator, "OR>"),
                    new TypedValue((int)DxfCode.Operator, "AND>"),
                    new TypedValue((int)DxfCode.Start, "SPLINE"),
                    new TypedValue((int)DxfCode.Start, "ARC"),
                    new TypedValue((int)DxfCode.Start, "LINE"),
                    new TypedValue((int)DxfCode.Operator, "OR>")
                };


                SelectionFilter Filtro = new SelectionFilter(TypeVal);
                // The selection set may hold any number of entities, but only the first two ids
                // are processed below.
                PromptSelectionResult Resultado = ed.GetSelection(Option, Filtro); //usuário seleciona o que entrará na análise


                if (Resultado.Status == PromptStatus.OK) //Se a seleção for bem sucedida
                {
                    ObjectId converted1 = ObjectId.Null;
                    
                    ObjectId converted2 = ObjectId.Null;
                    // Splines are converted in their own committed transaction so the next
                    // transaction can open the converted entities by the ids kept in converted1 and
                    // converted2.
                    using (Transaction TR = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) //transação para converter spline em polyline
                    {
                        try
                        {
                            // Indexing [0] is safe here because an OK selection holds at least one
                            // id.
                            ObjectId id1 = Resultado.Value.GetObjectIds()[0];

                            // Types are matched by their exact full name, so only an entity whose
                            // runtime type is exactly Spline is converted.
                            if (TR.GetObject(id1, OpenMode.ForRead).GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Spline")
                            {

                                // The id returned by the conversion replaces the spline's id in
                                // the next transaction, so the spline itself is not sampled there.
                                converted1 = ConvertSplineToPolylineBuiltIn(id1, false);
                            }

                            
                            // The second pick goes through the same conversion only when the user
                            // selected more than one entity.
                            if (Resultado.Value.Count > 1)
                            {
                                ObjectId id2 = Resultado.Value.GetObjectIds()[1];
                               
                                if (TR.GetObject(id2, OpenMode.ForRead).GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Spline")
                                {
                                   
                                    converted2 = ConvertSplineToPolylineBuiltIn(id2, false);
                                }
                            }

                            // If anything throws, the abort rolls back both conversions. converted1 and
                            // converted2 may already hold ids by then, and the next transaction still
                            // uses those ids.
                            TR.Commit();
                        }
                        catch
                        {
                            TR.Abort(); //cancelar transação
                        }
                    }
                    using (Transaction TR = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) //transação que cria uma linha de referência baseada na curva selecionada
                    {
                        try
                        {
                            // converted1, when set, takes the place of the selected id, so a
                            // converted spline normally arrives here as a Polyline3d and is
                            // handled by that branch further down.
                            ObjectId ID1 = Resultado.Value.GetObjectIds()[0]; //Id da entidade selecionada
                            if(converted1 != ObjectId.Null)
                            {
                                ID1 = converted1;
                            }
                            // Opening for read is enough to test the type. The branches that erase
                            // an entity open it again for write.
                            DBObject A = TR.GetObject(ID1, OpenMode.ForRead);

                           

                            Polyline PL = null;
                            

                            // Reached only when the first transaction produced no conversion for
                            // this id, so the spline is converted here, inside this transaction.
                            if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Spline")
                            {
                                ID1 = ConvertSplineToPolylineBuiltIn(ID1, false);
                                // The conversion result is cast to Polyline3d. If it is another
                                // type the cast gives null and this branch draws nothing.
                                Polyline3d PL3D = TR.GetObject(ID1, OpenMode.ForWrite) as Polyline3d;
                                if (PL3D != null && PL3D != null)
                                {
                                   


                                    List<Coordinate> COORDS = new List<Coordinate>();
                                    // The step is the length divided by the whole number of 3-unit
                                    // pieces, so it is never below 3. Example: a length of 7 gives
                                    // ratio 2 and step 3.5, producing points at 0, 3.5 and the
                                    // end. Below length 3 the ratio is 0, the step becomes
                                    // infinite and only the two endpoints are kept.
                                    double ratio = Math.Truncate(PL3D.Length / 3);
                                    double percent = PL3D.Length / ratio;
                                    COORDS.Add(new Coordinate(PL3D.StartPoint.X, PL3D.StartPoint.Y));
                                    for (double length = percent; length < PL3D.Length; length += percent)
                                    {
                                        // Only X and Y are kept, so the sampled line string lies
                                        // in plan regardless of the curve's Z values.
                                        COORDS.Add(new Coordinate(PL3D.GetPointAtDist(length).X, PL3D.GetPointAtDist(length).Y));

                                    }

                                    COORDS.Add(new Coordinate(PL3D.EndPoint.X, PL3D.EndPoint.Y));
                                    LineString TT = new LineString(COORDS.ToArray());
                                    // Intersection keeps only the part of the sampled curve shared
                                    // with POLBDY_REG.
                                    Geometry X = POLBDY_REG.Intersection(TT);
                                    if (X != null)
                                    {
                                        // Only the first component of the intersection becomes the
                                        // guideline, so a curve crossing the boundary several
                                        // times yields one piece. Its id becomes SVID1.
                                        SVID1 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                    }
                                    
                                    // The converted copy is erased once its points have been read,
                                    // so only the guideline remains from this step.
                                    PL3D.Erase(); 
                                }    
                            }


                            // A line needs only its two endpoints to be clipped exactly. No
                            // intermediate samples are added.
                            if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Line")
                            {

                                Line LinhaA = A as Line; //Converter em Linha
                                 
                                List<Coordinate> COORDS = new List<Coordinate>();
                                
                                COORDS.Add(new Coordinate(LinhaA.StartPoint.X, LinhaA.StartPoint.Y));
                                COORDS.Add(new Coordinate(LinhaA.EndPoint.X, LinhaA.EndPoint.Y));


                                LineString TT = new LineString(COORDS.ToArray());
                                Geometry X = POLBDY_REG.Intersection(TT);
                                if (X != null)
                                {
                                    SVID1 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                }
                            }

                            if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Arc")
                            {

                                Arc ARCA = A as Arc;

                                double ARCAlength = ARCA.Length;
                                // The arc is sampled about every 5 units. Example: a length of 12
                                // gives 12 / 2 = 6, producing points at 0, 6 and the end. An arc
                                // shorter than 5 gets an infinite step and becomes a single chord
                                // from start to end.
                                double ARCAQL = ARCAlength / 5;
                                double ARCAPERC = ARCAlength / Math.Truncate(ARCAQL);
                                List<Coordinate> COORDS = new List<Coordinate>();

                                COORDS.Add(new Coordinate(ARCA.StartPoint.X, ARCA.StartPoint.Y));

                                // Intermediate points stop before the full length because the end
                                // point is appended separately after the loop.
                                for (double length = ARCAPERC; length < ARCAlength; length += ARCAPERC)
                                {
                                    COORDS.Add(new Coordinate(ARCA.GetPointAtDist(length).X, ARCA.GetPointAtDist(length).Y));

                                }

                                COORDS.Add(new Coordinate(ARCA.EndPoint.X, ARCA.EndPoint.Y));
                                LineString TT = new LineString(COORDS.ToArray());
                                Geometry X = POLBDY_REG.Intersection(TT);
                                if (X != null)
                                {
                                    SVID1 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                }
                            }
                            // Only the vertices are read. Bulges are not, so an arc segment of the
                            // lightweight polyline is clipped as a straight chord between its
                            // vertices.
                            if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                            {
                                PL = A as Polyline; //Becomes a Polyline
                                List<Coordinate> POINTS = new List<Coordinate>(); //Cria uma lista de pontos com os vertex da polyline
                                for (int j = 0; j < PL.NumberOfVertices; j++)
                                {
                                    POINTS.Add(new Coordinate(PL.GetPoint2dAt(j).X, PL.GetPoint2dAt(j).Y));
                                }

                                // A two-vertex polyline gains a midpoint, making a
                                // three-coordinate line string. Example: (0,0) and (10,4) become
                                // (0,0), (5,2), (10,4).
                                if (POINTS.Count == 2)
                                {
                                    POINTS = new List<Coordinate>()
                            {
                                POINTS[0],
                                new Coordinate( (POINTS[0].X + POINTS[1].X) / 2, (POINTS[0].Y + POINTS[1].Y) / 2),
                                POINTS[1]
                            };
                                }
                                

                                LineString TT = new LineString(POINTS.ToArray());
                                Geometry X = POLBDY_REG.Intersection(TT);
                                if (X != null)
                                {
                                    SVID1 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                }

                            }


                            


                            // The selection filter admits no 3D polylines, so this branch handles
                            // the entity produced by the spline conversion in the first
                            // transaction.
                            if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline3d")
                            {
                                Polyline3d PL3D = TR.GetObject(ID1, OpenMode.ForWrite) as Polyline3d;
                                if (PL3D != null && PL3D != null)
                                {
                                    List<Coordinate> COORDS = new List<Coordinate>();
                                    double ratio = Math.Truncate(PL3D.Length / 3);
                                    double percent = PL3D.Length / ratio;
                                    COORDS.Add(new Coordinate(PL3D.StartPoint.X, PL3D.StartPoint.Y));
                                    for (double length = percent; length < PL3D.Length; length += percent)
                                    {
                                        COORDS.Add(new Coordinate(PL3D.GetPointAtDist(length).X, PL3D.GetPointAtDist(length).Y));

                                    }

                                    COORDS.Add(new Coordinate(PL3D.EndPoint.X, PL3D.EndPoint.Y));
                                    LineString TT = new LineString(COORDS.ToArray());
                                    Geometry X = POLBDY_REG.Intersection(TT);
                                    if (X != null)
                                    {
                                        SVID1 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                    }
                                    
                                    // Erasing the converted entity inside this transaction means
                                    // an abort below restores it, while a commit removes it.
                                    PL3D.Erase();
                                }
                            }
                            // Added even when SVID1 is still ObjectId.Null, so the first list
                            // entry always stands for the first pick.
                            SELECTED.Add(SVID1);


                            // The second pick repeats the same type branches, this time writing
                            // SVID2 instead of SVID1.
                            if (Resultado.Value.Count > 1) {

                                ObjectId ID2 = Resultado.Value.GetObjectIds()[1]; //Id da entidade selecionada
                                // converted2 replaces the selected id exactly as converted1 does
                                // for the first pick.
                                if (converted2 != ObjectId.Null)
                                {
                                    ID2 = converted2;
                                }
                                A = TR.GetObject(ID2, OpenMode.ForRead);

                                // PL is reset so nothing from the first entity is carried into the
                                // second.
                                PL = null;


                                if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Spline")
                                {
                                    // As for the first pick, this conversion runs only if the
                                    // first transaction did not already convert this id.
                                    ID2 = ConvertSplineToPolylineBuiltIn(ID2, false);
                                    Polyline3d PL3D = TR.GetObject(ID2, OpenMode.ForWrite) as Polyline3d;
                                    if (PL3D != null && PL3D != null)
                                    {
                                        List<Coordinate> COORDS = new List<Coordinate>();
                                        // Same sampling as for the first pick: a step of at least
                                        // 3 units, or only the endpoints when the length is under
                                        // 3.
                                        double ratio = Math.Truncate(PL3D.Length / 3);
                                        double percent = PL3D.Length / ratio;
                                        COORDS.Add(new Coordinate(PL3D.StartPoint.X, PL3D.StartPoint.Y));
                                        for (double length = percent; length < PL3D.Length; length += percent)
                                        {
                                            COORDS.Add(new Coordinate(PL3D.GetPointAtDist(length).X, PL3D.GetPointAtDist(length).Y));

                                        }

                                        COORDS.Add(new Coordinate(PL3D.EndPoint.X, PL3D.EndPoint.Y));
                                        LineString TT = new LineString(COORDS.ToArray());
                                        Geometry X = POLBDY_REG.Intersection(TT);
                                        if (X != null)
                                        {
                                            SVID2 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                        }
                                        
                                        // The converted copy for the second pick is erased after
                                        // sampling, as for the first.
                                        PL3D.Erase();
                                    }
                                }


                                // As for the first pick, a line is clipped from its two endpoints
                                // alone.
                                if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Line")
                                {

                                    Line LinhaA = A as Line; //Converter em Linha
                                    
                                    List<Coordinate> COORDS = new List<Coordinate>();
                                    
                                    COORDS.Add(new Coordinate(LinhaA.StartPoint.X, LinhaA.StartPoint.Y));
                                    COORDS.Add(new Coordinate(LinhaA.EndPoint.X, LinhaA.EndPoint.Y));


                                    LineString TT = new LineString(COORDS.ToArray());
                                    Geometry X = POLBDY_REG.Intersection(TT);
                                    if (X != null)
                                    {
                                        SVID2 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                    }
                                }

                                if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Arc")
                                {

                                    Arc ARCA = A as Arc;

                                    double ARCAlength = ARCA.Length;
                                    double ARCAQL = ARCAlength / 5;
                                    // Same roughly 5-unit arc sampling as for the first pick. A
                                    // length of 12 again gives points at 0, 6 and 12.
                                    double ARCAPERC = ARCAlength / Math.Truncate(ARCAQL);
                                    List<Coordinate> COORDS = new List<Coordinate>();

                                    COORDS.Add(new Coordinate(ARCA.StartPoint.X, ARCA.StartPoint.Y));

                                    for (double length = ARCAPERC; length < ARCAlength; length += ARCAPERC)
                                    {
                                        COORDS.Add(new Coordinate(ARCA.GetPointAtDist(length).X, ARCA.GetPointAtDist(length).Y));

                                    }

                                    COORDS.Add(new Coordinate(ARCA.EndPoint.X, ARCA.EndPoint.Y));
                                    LineString TT = new LineString(COORDS.ToArray());
                                    Geometry X = POLBDY_REG.Intersection(TT);
                                    if (X != null)
                                    {
                                        SVID2 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                    }
                                }
                                if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    PL = A as Polyline; //Becomes a Polyline
                                    List<Coordinate> POINTS = new List<Coordinate>(); //Cria uma lista de pontos com os vertex da polyline
                                    // Vertices only, without bulges, as for the first polyline.
                                    for (int j = 0; j < PL.NumberOfVertices; j++)
                                    {
                                        POINTS.Add(new Coordinate(PL.GetPoint2dAt(j).X, PL.GetPoint2dAt(j).Y));
                                    }

                                   

                                    // Same midpoint insertion as for the first pick when the
                                    // polyline has exactly two vertices.
                                    if (POINTS.Count == 2)
                                    {
                                        POINTS = new List<Coordinate>()
                            {
                                POINTS[0],
                                new Coordinate( (POINTS[0].X + POINTS[1].X) / 2, (POINTS[0].Y + POINTS[1].Y) / 2),
                                POINTS[1]
                            };
                                    }

                                    

                                    LineString TT = new LineString(POINTS.ToArray());
                                    Geometry X = POLBDY_REG.Intersection(TT);
                                    if (X != null)
                                    {
                                        SVID2 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                    }
                                    
                                }


                                


                                // Reached by the converted spline of the second pick, since the
                                // filter excludes 3D polylines.
                                if (A.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline3d")
                                {
                                    Polyline3d PL3D = TR.GetObject(ID2, OpenMode.ForWrite) as Polyline3d;
                                    if (PL3D != null && PL3D != null)
                                    {
                                        List<Coordinate> COORDS = new List<Coordinate>();
                                        // A Length of 9 gives ratio 3 and step 3, producing points
                                        // at 0, 3, 6 and the end point.
                                        double ratio = Math.Truncate(PL3D.Length / 3);
                                        double percent = PL3D.Length / ratio;
                                        COORDS.Add(new Coordinate(PL3D.StartPoint.X, PL3D.StartPoint.Y));
                                        for (double length = percent; length < PL3D.Length; length += percent)
                                        {
                                            COORDS.Add(new Coordinate(PL3D.GetPointAtDist(length).X, PL3D.GetPointAtDist(length).Y));

                                        }

                                        COORDS.Add(new Coordinate(PL3D.EndPoint.X, PL3D.EndPoint.Y));
                                        LineString TT = new LineString(COORDS.ToArray());
                                        Geometry X = POLBDY_REG.Intersection(TT);
                                        if (X != null)
                                        {
                                            SVID2 = CriaPlineLayer(X.GetGeometryN(0).Coordinates.ToList(), AGENGINE.LAY_GUIDELINES, Autodesk.AutoCAD.Colors.Color.FromRgb(AGENGINE.RGB_GUIDELINES.R, AGENGINE.RGB_GUIDELINES.G, AGENGINE.RGB_GUIDELINES.B), 0);
                                        }
                                        
                                        // Erasing here removes the converted copy once the second
                                        // guideline has been built from it.
                                        PL3D.Erase();
                                    }
                                }
                                // Added even when SVID2 is ObjectId.Null, so the list then holds
                                // two entries.
                                SELECTED.Add(SVID2);
                            }


                            // Committing makes both guidelines and the erasures of converted
                            // copies permanent. Until this point none of them is kept.
                            TR.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ee)
                        {
                            // Only AutoCAD runtime exceptions are caught, and the abort undoes
                            // every guideline and erasure made in this transaction. Any other
                            // exception leaves the using block, and disposing an uncommitted
                            // transaction also rolls it back.
                            TR.Abort(); //cancelar transação
                        }
                    }
                    
                }
            }
            // This method only ever clears SINGLEONLY. With fewer than two entries it leaves the
            // flag as it was.
            if (SELECTED.Count == 2)
            {
                SINGLEONLY = false;
            }
            return SELECTED;
        }
    }
}
