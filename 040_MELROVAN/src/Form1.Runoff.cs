/*
 * Adds AutoCAD commands that look at lightweight polylines, count segments that overlap at the
 * same point and direction, and mark them by colour and lineweight. k6145535 recolours each
 * selected TEMP polyline by how many TEMP polylines a short fence across its first segment
 * crosses. k7137 checks a typed text, then passes a selection to Classifica_Enxurrada.
 * Classifica_Enxurrada and Classifica_Enxurrada_OC turn segments into sortable text rows, group
 * them, and draw one two-point line per group through CriaPolylineEspeLayCor. The ids of those
 * lines build up in the static ENXU, which ApagaEnxurrada erases and resets when a classifier is
 * called with APAGAR true. LAYMODS hooks the layer collection's change events and keeps
 * _layerNames as a snapshot, so a removed layer can still be named.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;



using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows.Data;
using Color = Autodesk.AutoCAD.Colors.Color;
namespace MELROVAN
{
    public partial class Form1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Holds the ids of every line drawn by either classifier. Because it is static, it carries
        /// over from one call to the next. ApagaEnxurrada erases these lines and then replaces this
        /// collection with a new, empty one. It can hold ObjectId.Null when CriaPolylineEspeLayCor
        /// fails to create a line.
        /// </summary>
        public static ObjectIdCollection ENXU = new ObjectIdCollection();

        /// <summary>
        /// Command k6145535 recolours each selected TEMP polyline by the number of TEMP polylines
        /// crossing a short fence laid across the middle of its first segment. All the colour
        /// changes are made in one transaction.
        /// </summary>
        [CommandMethod("k6145535")]
        public static void classesflu()
        {
            //selecionar
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Ask the user to select some polylines
            PromptSelectionOptions pso = new PromptSelectionOptions();
            pso.SingleOnly = false;
            pso.SinglePickInSpace = true;

            // Create a TypedValue array to define the filter criteria
            TypedValue[] acTypValAr = new TypedValue[2];
            // The filter matches only lightweight polylines on the layer named TEMP. The same
            // filter is reused for every fence selection below, so neighbouring polylines are
            // counted only if they are also TEMP polylines.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.LayerName, "TEMP"), 1);

            // Assign the filter criteria to a SelectionFilter object
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);


            PromptSelectionResult psr = ed.GetSelection(pso, acSelFtr);

            //selecionados não Repetidos
            ObjectIdCollection acColID = new ObjectIdCollection();

            // If the prompt status is OK, there were objects selected
            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = psr.Value;

                // Step through the objects in the selection set
                Transaction acTrans = db.TransactionManager.StartTransaction();

                // If any step in the loop throws, the catch aborts this single transaction, so no
                // polyline keeps a new colour.
                using (acTrans)
                {

                    try
                    {


                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            // GetObjectIds builds the id array again on every pass, and index i
                            // picks the i-th selected object.
                            ObjectId acEnt = acSSet.GetObjectIds()[i];
                            // acColID holds every id already handled, whether picked directly or
                            // found by an earlier fence. Handled ids are skipped, so a polyline
                            // found by another polyline's fence is never recoloured itself.
                            if (!acColID.Contains(acEnt))
                            {
                                acColID.Add(acEnt);

                                Polyline acPolyW;
                                // The as cast gives null for anything other than a Polyline, and
                                // the null check below then skips that object.
                                acPolyW = acTrans.GetObject(acEnt, OpenMode.ForWrite) as Polyline;



                                if (acPolyW != null)
                                {

                                    //seleciona pontos inferiores
                                    Point3dCollection p2da = new Point3dCollection();
                                    // Only the first segment is tested, so the polyline needs at
                                    // least two vertices. Reading index 1 on a one-vertex polyline
                                    // throws, and the catch then aborts the whole run.
                                    Point2d pt1a = acPolyW.GetPoint2dAt(0);
                                    Point2d pt2a = acPolyW.GetPoint2dAt(1);

                                    Point2d ptm = new Point2d((pt1a.X + pt2a.X) / 2, (pt1a.Y + pt2a.Y) / 2);
                                    //polar angle
                                    double ang1 = angpts(pt1a, pt2a);
                                    // The fence is a segment 0.2 long through the midpoint,
                                    // perpendicular to the first segment, reaching 0.1 to each
                                    // side. For example, a first segment from (0,0) to (10,0)
                                    // gives ptm (5,0). If angpts returns 0 for that segment, the
                                    // fence runs from (5,0.1) to (5,-0.1).
                                    Point2d ptn = PolarPoints(ptm, ang1 + (Math.PI / 2), 0.1);
                                    Point2d pto = PolarPoints(ptm, ang1 - (Math.PI / 2), 0.1);
                                    p2da.Add(new Point3d(ptn.X, ptn.Y, 0));
                                    p2da.Add(new Point3d(pto.X, pto.Y, 0));
                                    SelectionSet ss;
                                    // This is an Editor selection, so it only finds objects shown
                                    // in the current view. The tested polyline passes through ptm,
                                    // which lies on the fence.
                                    PromptSelectionResult psr1 = ed.SelectFence(p2da, acSelFtr);
                                    ss = psr1.Value;
                                    // A null Value means the fence selected nothing, and the
                                    // polyline then keeps its colour.
                                    if (ss != null)
                                    {

                                        for (int j = 0; j < ss.Count; j++)
                                        {
                                            ObjectId acEnt2 = ss.GetObjectIds()[j];
                                            // Ids found by the fence are marked as handled here,
                                            // even when the user also selected them directly.
                                            if (!acColID.Contains(acEnt2))
                                            {
                                                acColID.Add(acEnt2);
                                            }
                                        }

                                        // The count includes the tested polyline when the fence
                                        // finds it, so 1 means no other TEMP polyline crosses. The
                                        // ACI colour is 4 for one, 3 for two, 2 for three and 30
                                        // for four.
                                        switch (ss.Count)
                                        {
                                            case 1:
                                                {
                                                    //ciano
                                                    Color color = Color.FromColorIndex(ColorMethod.ByAci, 4);
                                                    acPolyW.Color = color;
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    //verde
                                                    Color color = Color.FromColorIndex(ColorMethod.ByAci, 3);
                                                    acPolyW.Color = color;
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    //amarelo
                                                    Color color = Color.FromColorIndex(ColorMethod.ByAci, 2);
                                                    acPolyW.Color = color;
                                                    break;
                                                }
                                            case 4:
                                                {
                                                    //laranja
                                                    Color color = Color.FromColorIndex(ColorMethod.ByAci, 30);
                                                    acPolyW.Color = color;
                                                    break;
                                                }
                                            // Five or more polylines land here, and so would any
                                            // other count not listed above.
                                            default:
                                                {
                                                    //vermelho
                                                    Color color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                                                    acPolyW.Color = color;
                                                    break;
                                                }
                                        }
                                    }
                                }

                            }
                        }
                        // Commit runs only after every selected polyline has been processed
                        // without an exception.
                        acTrans.Commit();

                    }
                    catch (System.Exception exx)
                    {
                        // acColID is local, so nothing from this run persists after the abort.
                        System.Windows.Forms.MessageBox.Show(exx.Message);
                        acTrans.Abort();
                    }


                }

            }
        }

        /// <summary>
        /// Command k7137 asks for a text and, only if it matches, classifies a selection of
        /// lightweight polylines on any layer, drawing the result on TEMP.
        /// </summary>
        [CommandMethod("k7137")]
        public static void classesflu2()
        {
            //selecionar
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            //prompt
            PromptStringOptions pStrOpts = new PromptStringOptions("\nAccess Nr: ");
            // With AllowSpaces false, a space ends the input just as Enter does.
            pStrOpts.AllowSpaces = false;

            // The entered text is compared with a fixed string. Any other input ends the command
            // without a message.
            if (doc.Editor.GetString(pStrOpts).StringResult == "phNSJC")
            {
                // Ask the user to select some polylines
                PromptSelectionOptions pso = new PromptSelectionOptions();
                pso.SingleOnly = false;
                pso.SinglePickInSpace = true;

                // Create a TypedValue array to define the filter criteria
                TypedValue[] acTypValAr = new TypedValue[1];
                // There is no layer condition here, unlike k6145535, so polylines on every layer
                // can be selected.
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);


                // Assign the filter criteria to a SelectionFilter object
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);


                PromptSelectionResult psr = ed.GetSelection(pso, acSelFtr);




                // If the prompt status is OK, there were objects selected
                if (psr.Status == PromptStatus.OK)
                {
                    // APAGAR is false, so lines from earlier runs stay in the drawing and in ENXU,
                    // and the new ids are appended after them.
                    Classifica_Enxurrada(psr.Value, false);

                }
            }
        }



        /// <summary>
        /// ApagaEnxurrada erases every polyline listed in ENXU inside one transaction. The
        /// classifiers call it while their own transaction is open, so there it runs as a nested
        /// transaction whose erases last only if the outer one commits.
        /// </summary>
        public static void ApagaEnxurrada()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Assumelines Tocar temporários para Enxurrada
            if (ENXU.Count > 0)
            {
                // The wait cursor is reset below whether the loop succeeds or fails, because the
                // catch swallows the exception.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Transaction trans = db.TransactionManager.StartTransaction();
                using (trans)
                {
                    try
                    {

                        for (int i = 0; i < ENXU.Count; i++)
                        {

                            ObjectId ATOCPRP = ENXU[i];
                            // A null id (a line that could not be made), a line already erased
                            // and an id of another drawing have nothing to erase here: opening
                            // one would throw, and the catch would abort every erase.
                            if (ATOCPRP.IsNull || ATOCPRP.IsErased || ATOCPRP.Database != db) { continue; }
                            // An id that passes the checks above is opened for write. If it is not
                            // a Polyline, the as cast gives null.
                            Polyline PL = trans.GetObject(ATOCPRP, OpenMode.ForWrite) as Polyline;

                            if (!PL.IsErased) { PL.Erase(); }

                        }
                        // ENXU is reset only after the loop, so it keeps matching the drawing if
                        // the loop fails.
                        ENXU = new ObjectIdCollection();
                        trans.Commit();
                    }
                    catch
                    {
                        // On failure every erase is rolled back and ENXU keeps its ids, so a later
                        // call can try again.
                        trans.Abort();

                    }
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Classifica_Enxurrada_OC runs the same grouping and drawing as Classifica_Enxurrada, but
        /// it reads its ids from a collection and draws on the layer "RAIN RUNOFF", which must
        /// exist. If the layer is missing, every line comes back as ObjectId.Null.
        /// </summary>
        public static void Classifica_Enxurrada_OC(ObjectIdCollection EIDS, bool APAGAR)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            //criar array com punltos de inserção
            //punlto final +angulo que intercrta X aos pontos +23X
            //ordena
            //--> angulo diferente
            //--> angulo igual
            //-----> distancia desigual +23
            //-----> distancia igual +1

            List<string> INXURRADA = new List<string>();
            Transaction trans = db.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    // The erasure runs inside trans, so it is undone if this method later aborts.
                    if (APAGAR) { if (ENXU.Count > 0) { ApagaEnxurrada(); } }
                    // Loop through the members of the selected objects:

                    for (int i = 0; i < EIDS.Count; i++)
                    {


                        ObjectId ATOCPRP = EIDS[i];
                        // Passing true for openErased returns an erased object instead of
                        // throwing, and the IsErased test then skips it.
                        Polyline PL = trans.GetObject(ATOCPRP, OpenMode.ForRead, true) as Polyline;

                        if (PL != null)
                            if (!PL.IsErased)
                            {
                                // A polyline with n vertices yields n-1 rows, one per segment from
                                // one vertex to the next. The segment that closes a closed
                                // polyline is not included.
                                for (int vi = 1; vi < PL.NumberOfVertices; vi++)
                                {
                                    Point2d p1 = PL.GetPoint2dAt(vi - 1);
                                    Point2d p2 = PL.GetPoint2dAt(vi);

                                    double ANG = angpts(p1, p2);
                                    double DIST = p1.GetDistanceTo(p2);
                                    INXURRADA.Add(p2.X.ToString("0.000") + "|" + p2.Y.ToString("0.000") + "|" + ((1000 + ANG)).ToString("0.000000") + "|" + ((1000 + DIST)).ToString("0.000000"));

                                }



                            }
                    }


                    // Sorting the text and then reversing it makes the order descending. Identical
                    // rows end up together, and so do rows sharing an end point and angle. For
                    // lengths under 9000, 1000 plus the length always has four integer digits, so
                    // the longer lengths of a group come first.
                    INXURRADA.Sort();
                    INXURRADA.Reverse();


                    string[] dados;
                    // At least one row is needed here. If there are no segments, index 0 throws,
                    // and the catch shows the error and aborts. The first row sets up the
                    // comparison state below.
                    dados = INXURRADA[0].Split('|');
                    // An end row that matches no segment closes the last group, so it is drawn
                    // too.
                    INXURRADA.Add("|||");

                    string b1 = dados[0] + dados[1];
                    // b2 is the group key (end point and angle), and b3 adds the length, so b3
                    // identifies an exact repeat.
                    string b2 = dados[0] + dados[1] + dados[2];
                    string b3 = dados[0] + dados[1] + dados[2] + dados[3];

                    // cont starts at 0 because the first loop pass compares the first row with
                    // itself, which raises cont to 1.
                    int cont = 0;
                    string vX = dados[0];
                    string vY = dados[1];
                    string iANG = dados[2];
                    string iDIST = dados[3];

                    Point2d ptn = new Point2d();
                    Point2d pto = new Point2d();

                    // For the current group, mostrarP holds one entry per distinct length: the end
                    // point, the point computed from it, and that length's count.
                    List<List<object>> mostrarP = new List<List<object>>();

                    // The new lines are sorted into five style buckets so that draw order can be
                    // set bucket by bucket.
                    ObjectIdCollection IDs1 = new ObjectIdCollection();
                    ObjectIdCollection IDs2 = new ObjectIdCollection();
                    ObjectIdCollection IDs3 = new ObjectIdCollection();
                    ObjectIdCollection IDs4 = new ObjectIdCollection();
                    ObjectIdCollection IDs5 = new ObjectIdCollection();

                    foreach (string Ip in INXURRADA)
                    {
                        dados = Ip.Split('|');
                        string b1a = dados[0] + dados[1];
                        string b2a = dados[0] + dados[1] + dados[2];
                        string b3a = dados[0] + dados[1] + dados[2] + dados[3];
                        if (b2a != b2)
                        {

                            //Criar == Converter em planos
                            ptn = new Point2d(Convert.ToDouble(vX), Convert.ToDouble(vY));
                            // The stored text is turned back into numbers with 1000 taken off the
                            // angle. The distance passed is 1000 minus (1000 plus the length),
                            // which is minus the segment length. For a row with length text
                            // 1005.000000, PolarPoints receives -5.
                            pto = PolarPoints(ptn, Convert.ToDouble(iANG) - 1000, 1000 - Convert.ToDouble(iDIST));

                            List<Object> Numerais = new List<Object>();
                            Numerais.Add(ptn);
                            Numerais.Add(pto);
                            Numerais.Add(cont);
                            mostrarP.Add(Numerais);


                            // contc is a running total of counts from the longest length down.
                            // Each shorter length is therefore counted together with every longer
                            // one sharing its end point and angle, and that total picks its style.
                            int contc = 0;
                            for (int vi = 0; vi < mostrarP.Count; vi++)
                            {
                                ptn = (Point2d)mostrarP[vi][0];
                                pto = (Point2d)mostrarP[vi][1];
                                int contn = (int)mostrarP[vi][2];
                                contc = contc + contn;

                                // The buckets map a total of 1 to ACI 5 and weight 0.00 mm, 2 to
                                // ACI 3 and 0.90 mm, 3 to ACI 2 and 2.00 mm, 4 to ACI 30 and 3.50
                                // mm, and 5 or more to ACI 1 and 6.00 mm.
                                switch (contc)
                                {
                                    case 1:
                                        IDs1.Add(CriaPolylineEspeLayCor(ptn, pto, "RAIN RUNOFF", LineWeight.LineWeight000, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 5)));
                                        // ENXU records each new id, including ObjectId.Null when
                                        // the line could not be made, so that ApagaEnxurrada can
                                        // remove them later.
                                        ENXU.Add(IDs1[IDs1.Count - 1]);
                                        break;
                                    case 2:
                                        IDs2.Add(CriaPolylineEspeLayCor(ptn, pto, "RAIN RUNOFF", LineWeight.LineWeight090, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 3)));
                                        ENXU.Add(IDs2[IDs2.Count - 1]);
                                        break;
                                    case 3:
                                        IDs3.Add(CriaPolylineEspeLayCor(ptn, pto, "RAIN RUNOFF", LineWeight.LineWeight200, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2)));
                                        ENXU.Add(IDs3[IDs3.Count - 1]);
                                        break;
                                    case 4:
                                        IDs4.Add(CriaPolylineEspeLayCor(ptn, pto, "RAIN RUNOFF", LineWeight.LineWeight350, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 30)));
                                        ENXU.Add(IDs4[IDs4.Count - 1]);
                                        break;
                                    default:
                                        IDs5.Add(CriaPolylineEspeLayCor(ptn, pto, "RAIN RUNOFF", LineWeight.LineWeight600, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 1)));
                                        ENXU.Add(IDs5[IDs5.Count - 1]);
                                        break;
                                }

                            }
                            // mostrarP is cleared for the next group. cont is set to 1 because the
                            // current row, which starts the new group, is its first occurrence.
                            mostrarP = new List<List<object>>();
                            cont = 1;
                        }
                        else
                        {
                            // Same end and angle but a different length: the previous, longer
                            // segment is stored with its count, and counting restarts at 1 for
                            // this length.
                            if (b3a != b3)
                            {
                                //Criar 
                                ptn = new Point2d(Convert.ToDouble(vX), Convert.ToDouble(vY));
                                pto = PolarPoints(ptn, Convert.ToDouble(iANG) - 1000, 1000 - Convert.ToDouble(iDIST));
                                List<Object> Numerais = new List<Object>();
                                Numerais.Add(ptn);
                                Numerais.Add(pto);
                                Numerais.Add(cont);
                                mostrarP.Add(Numerais);
                                cont = 1;
                            }
                            else
                            {
                                //somar 1
                                cont++;
                            }

                        }






                        // The current row becomes the previous row for the next comparison. Its
                        // raw text is kept so the row can be rebuilt when the next row differs.
                        b1 = b1a;
                        b2 = b2a;
                        b3 = b3a;
                        vX = dados[0];
                        vY = dados[1];
                        iANG = dados[2];
                        iDIST = dados[3];

                    }

                    // Open the Block table record Model space
                    BlockTable acBlkTbl = trans.GetObject(db.BlockTableId,
                                                           OpenMode.ForRead) as BlockTable;

                    // Model space is opened only to reach its draw order table.
                    BlockTableRecord acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord; ;
                    //Passar para a frente
                    DrawOrderTable orderTable = trans.GetObject(acBlkTblRec.DrawOrderTableId, OpenMode.ForWrite) as DrawOrderTable;
                    // Each MoveToTop puts its bucket above those moved before it, so bucket 5 ends
                    // on top and bucket 1 lowest.
                    orderTable.MoveToTop(IDs1);
                    orderTable.MoveToTop(IDs2);
                    orderTable.MoveToTop(IDs3);
                    orderTable.MoveToTop(IDs4);
                    orderTable.MoveToTop(IDs5);

                    // This turns on lineweight display for the drawing, so the per-bucket weights
                    // can be seen.
                    db.LineWeightDisplay = true;

                    // The lines were created in nested transactions, and they become permanent
                    // only with this commit.
                    trans.Commit();
                }
                catch (System.Exception exx)
                {
                    // The abort also undoes the lines made in nested transactions. ENXU is not
                    // rolled back, though, so it still lists their ids.
                    System.Windows.Forms.MessageBox.Show(exx.ToString());
                    trans.Abort();
                }
            }

        }


        /// <summary>
        /// Classifica_Enxurrada turns each segment of the selected polylines into a text row of end
        /// point, angle and length, then sorts the rows. Rows with the same end point and angle
        /// form a group, and each distinct length in a group gets the number of segments that have
        /// it. Each length is then drawn once as a two-point TEMP line, styled by that running
        /// total.
        /// </summary>
        public static void Classifica_Enxurrada(SelectionSet acSSet, bool APAGAR)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            //criar array com punltos de inserção
            //punlto final +angulo que intercrta X aos pontos +23X
            //ordena
            //--> angulo diferente
            //--> angulo igual
            //-----> distancia desigual +23
            //-----> distancia igual +1

            List<string> INXURRADA = new List<string>();
            Transaction trans = db.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    // When APAGAR is true, the previous results are erased first, as part of this
                    // same outer transaction.
                    if (APAGAR) { if (ENXU.Count > 0) { ApagaEnxurrada(); } }
                    // Loop through the members of the selected objects:

                    for (int i = 0; i < acSSet.Count; i++)
                    {


                        ObjectId ATOCPRP = acSSet.GetObjectIds()[i];
                        // With openErased true, erased ids open without throwing and are skipped
                        // below, along with any object that is not a Polyline.
                        Polyline PL = trans.GetObject(ATOCPRP, OpenMode.ForRead, true) as Polyline;

                        if (PL != null)
                            if (!PL.IsErased)
                            {
                                // There is one row per segment between consecutive vertices, and
                                // no row for the closing segment.
                                for (int vi = 1; vi < PL.NumberOfVertices; vi++)
                                {
                                    Point2d p1 = PL.GetPoint2dAt(vi - 1);
                                    Point2d p2 = PL.GetPoint2dAt(vi);

                                    double ANG = angpts(p1, p2);
                                    double DIST = p1.GetDistanceTo(p2);

                                    // Because X and Y are rounded to three decimals, segments
                                    // whose ends differ by less than that share a key.
                                    INXURRADA.Add(p2.X.ToString("0.000") + "|" + p2.Y.ToString("0.000") + "|" + ((1000 + ANG)).ToString("0.000000") + "|" + ((1000 + DIST)).ToString("0.000000"));

                                }



                            }
                    }


                    // After the reversed text sort, each group's rows are adjacent and, while
                    // lengths stay under 9000, run from the longest length to the shortest.
                    INXURRADA.Sort();
                    INXURRADA.Reverse();

                    // An empty row list makes this line throw, and the catch shows the error.
                    string[] dados = INXURRADA[0].Split('|');
                    // An end row that matches no segment closes the last group, so it is drawn
                    // too.
                    INXURRADA.Add("|||");

                    string b1 = dados[0] + dados[1];
                    string b2 = dados[0] + dados[1] + dados[2];
                    string b3 = dados[0] + dados[1] + dados[2] + dados[3];

                    // Starting cont at 0 lets the first pass count the first row exactly once.
                    int cont = 0;
                    string vX = dados[0];
                    string vY = dados[1];
                    string iANG = dados[2];
                    string iDIST = dados[3];

                    Point2d ptn = new Point2d();
                    Point2d pto = new Point2d();

                    // Each entry is [end point, computed point, count] for one distinct length of
                    // the open group.
                    List<List<Object>> mostrarP = new List<List<Object>>();

                    ObjectIdCollection IDs1 = new ObjectIdCollection();
                    ObjectIdCollection IDs2 = new ObjectIdCollection();
                    ObjectIdCollection IDs3 = new ObjectIdCollection();
                    ObjectIdCollection IDs4 = new ObjectIdCollection();
                    ObjectIdCollection IDs5 = new ObjectIdCollection();

                    foreach (string Ip in INXURRADA)
                    {
                        dados = Ip.Split('|');
                        string b1a = dados[0] + dados[1];
                        string b2a = dados[0] + dados[1] + dados[2];
                        string b3a = dados[0] + dados[1] + dados[2] + dados[3];
                        if (b2a != b2)
                        {

                            //Criar == Converter em planos
                            ptn = new Point2d(Convert.ToDouble(vX), Convert.ToDouble(vY));
                            // Taking 1000 off both stored values gives the angle and minus the
                            // length. For example, the text 1004.000000 becomes a distance of -4.
                            pto = PolarPoints(ptn, Convert.ToDouble(iANG) - 1000, 1000 - Convert.ToDouble(iDIST));

                            List<Object> Numerais = new List<Object>();
                            Numerais.Add(ptn);
                            Numerais.Add(pto);
                            Numerais.Add(cont);
                            mostrarP.Add(Numerais);


                            // Worked example: one group holds rows of length 10, 4 and 4. The row
                            // of length 4 stores (10, count 1) and resets cont to 1. The next 4
                            // raises cont to 2. The next group then stores (4, 2) and runs this
                            // loop. contc becomes 1 for length 10 (bucket 1) and 3 for length 4
                            // (bucket 3).
                            int contc = 0;
                            for (int vi = 0; vi < mostrarP.Count; vi++)
                            {
                                ptn = (Point2d)mostrarP[vi][0];
                                pto = (Point2d)mostrarP[vi][1];
                                int contn = (int)mostrarP[vi][2];
                                contc = contc + contn;

                                switch (contc)
                                {
                                    case 1:
                                        // The layer TEMP must exist. Otherwise setting Layer
                                        // throws inside CriaPolylineEspeLayCor, and ObjectId.Null
                                        // comes back.
                                        IDs1.Add(CriaPolylineEspeLayCor(ptn, pto, "TEMP", LineWeight.LineWeight000, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 5)));
                                        ENXU.Add(IDs1[IDs1.Count - 1]);
                                        break;
                                    case 2:
                                        IDs2.Add(CriaPolylineEspeLayCor(ptn, pto, "TEMP", LineWeight.LineWeight090, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 3)));
                                        ENXU.Add(IDs2[IDs2.Count - 1]);
                                        break;
                                    case 3:
                                        IDs3.Add(CriaPolylineEspeLayCor(ptn, pto, "TEMP", LineWeight.LineWeight200, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 2)));
                                        ENXU.Add(IDs3[IDs3.Count - 1]);
                                        break;
                                    case 4:
                                        IDs4.Add(CriaPolylineEspeLayCor(ptn, pto, "TEMP", LineWeight.LineWeight350, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 30)));
                                        ENXU.Add(IDs4[IDs4.Count - 1]);
                                        break;
                                    default:
                                        IDs5.Add(CriaPolylineEspeLayCor(ptn, pto, "TEMP", LineWeight.LineWeight600, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 1)));
                                        ENXU.Add(IDs5[IDs5.Count - 1]);
                                        break;
                                }

                            }
                            // Once a group is drawn, its entries are dropped. cont is set to 1 for
                            // the row that opened the next group.
                            mostrarP = new List<List<Object>>();
                            cont = 1;
                        }
                        else
                        {
                            // A different length at the same end and angle stores the previous
                            // segment and restarts cont at 1. Only an exact repeat increments it.
                            if (b3a != b3)
                            {
                                //Criar 
                                ptn = new Point2d(Convert.ToDouble(vX), Convert.ToDouble(vY));
                                pto = PolarPoints(ptn, Convert.ToDouble(iANG) - 1000, 1000 - Convert.ToDouble(iDIST));
                                List<Object> Numerais = new List<Object>();
                                Numerais.Add(ptn);
                                Numerais.Add(pto);
                                Numerais.Add(cont);
                                mostrarP.Add(Numerais);
                                cont = 1;
                            }
                            else
                            {
                                //somar 1
                                cont++;
                            }

                        }

                        // These values carry the current row forward for comparison with the next
                        // one.
                        b1 = b1a;
                        b2 = b2a;
                        b3 = b3a;
                        vX = dados[0];
                        vY = dados[1];
                        iANG = dados[2];
                        iDIST = dados[3];

                    }

                    // Open the Block table record Model space
                    BlockTable acBlkTbl = trans.GetObject(db.BlockTableId,
                                                           OpenMode.ForRead) as BlockTable;

                    BlockTableRecord acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord; ;
                    //Passar para a frente
                    DrawOrderTable orderTable = trans.GetObject(acBlkTblRec.DrawOrderTableId, OpenMode.ForWrite) as DrawOrderTable;
                    // The buckets are raised in order, so lines with higher totals are drawn over
                    // lower ones.
                    orderTable.MoveToTop(IDs1);
                    orderTable.MoveToTop(IDs2);
                    orderTable.MoveToTop(IDs3);
                    orderTable.MoveToTop(IDs4);
                    orderTable.MoveToTop(IDs5);

                    db.LineWeightDisplay = true;

                    // The lines created in nested transactions are kept only if this commit runs.
                    trans.Commit();
                }
                catch (System.Exception exx)
                {
                    // The abort rolls back the drawn lines, but the ids already added to ENXU stay
                    // in it.
                    System.Windows.Forms.MessageBox.Show(exx.ToString());
                    trans.Abort();
                }
            }

        }

        /// <summary>
        /// CriaPolylineEspeLayCor adds a straight two-vertex polyline to the active document's
        /// model space, with the given layer, lineweight and colour, in its own transaction. It
        /// returns the new id, or ObjectId.Null if anything throws. When a transaction on the same
        /// database is already open, this one is nested in it.
        /// </summary>
        public static ObjectId CriaPolylineEspeLayCor(Point2d P1, Point2d P2, string LAYER, LineWeight ESPE, Color COR)
        {
            //cria a polyline a partir de dois pontos
            Database acCurDb;
            acCurDb = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            ObjectId ENTIDADE;
            try
            {
                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    // Open the Block table record Model space for write
                    BlockTable acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;

                    BlockTableRecord acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                           OpenMode.ForWrite) as BlockTableRecord;

                    using (Polyline acPoly = new Polyline())
                    {
                        // A bulge of 0 keeps the segment straight, and both widths are 0.
                        acPoly.AddVertexAt(0, P1, 0.0, 0, 0);
                        acPoly.AddVertexAt(1, P2, 0.0, 0, 0);

                        acPoly.Color = COR;
                        acPoly.Layer = LAYER;
                        acPoly.LineWeight = ESPE;

                        // Add the new object to the block table record and the transaction
                        acBlkTblRec.AppendEntity(acPoly);
                        // Passing true registers the new polyline with the transaction, so a
                        // commit keeps it and an abort removes it.
                        acTrans.AddNewlyCreatedDBObject(acPoly, true);

                        // The id is read inside the using block, while acPoly is still valid.
                        ENTIDADE = acPoly.ObjectId;
                    }

                    // Commit the changes and dispose of the transaction
                    acTrans.Commit();
                }
            }
            catch
            {
                // In this case the transaction was disposed without Commit, so it aborted and left
                // no partial polyline.
                ENTIDADE = ObjectId.Null;
            }

            return ENTIDADE;
        }



        /// <summary>
        /// Command LAYMODS subscribes to the change events of the layer collection in
        /// Application.UIBindings and prints each change to the command line.
        /// </summary>
        [CommandMethod("LAYMODS")]
        public static void GetNotifiedOnLayerChange()
        {


            DataItemCollection coll = Autodesk.AutoCAD.ApplicationServices.Application.UIBindings.Collections.Layers;

            // The snapshot is taken before subscribing, so the first Remove event can already name
            // the removed layer.
            UpdateStoredLayerNames();

            // The handlers are anonymous and never removed, so each run of LAYMODS adds another
            // set, and each event then prints once per run.
            coll.CollectionChanged +=
           delegate (
             object s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e
           )
            {
                Editor edt = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                edt.WriteMessage("\nCollection changed: {0}", e.Action);
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        // A NewStartingIndex of -1 means the item went to the end, so it is read
                        // from the last position. Adds at other positions print only the action.
                        if (e.NewStartingIndex == -1)
                        {
                            // The item is being added to the end
                            // of the collection
                            DataItemCollection icoll = Autodesk.AutoCAD.ApplicationServices.Application.UIBindings.Collections.Layers;
                            edt.WriteMessage(
                              "\nNew item: \"{0}\"",
                              GetItemValue(icoll[icoll.Count - 1])
                            );
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        // The removed item is already gone from the collection, so its name comes
                        // from the snapshot at the old index. This needs _layerNames to still
                        // reflect the order from before this change.
                        edt.WriteMessage(
                          "\nRemoved item: \"{0}\"",
                          _layerNames[e.OldStartingIndex]
                        );
                        break;
                }
                edt.WriteMessage("\nUpdated collection: ");
                foreach (ICustomTypeDescriptor item in Autodesk.AutoCAD.ApplicationServices.Application.UIBindings.Collections.Layers)
                {
                    edt.WriteMessage(
                      " \"{0}\"",
                      GetItemValue(item)
                    );
                }
                // The snapshot is refreshed after every change, so the indexes of the next Remove
                // line up with it.
                UpdateStoredLayerNames();
            };
            coll.ItemsChanged +=
              delegate (object s, NotifyCollectionItemsChangedEventArgs e)
              {
                  Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
                    "\nItem(s) changed."
                  );
                  // Item changes also refresh the snapshot. The PropertyChanged handler below only
                  // prints the property name and leaves the snapshot as it is.
                  UpdateStoredLayerNames();
              };
            coll.PropertyChanged +=
              delegate (object s, System.ComponentModel.PropertyChangedEventArgs e)
              {
                  Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
                    "\nCollection property changed: {0}",
                    e.PropertyName
                  );
              };

        }

        /// <summary>
        /// _layerNames stays null until LAYMODS first runs. It holds one entry per layer item, in
        /// collection order, as of the last refresh.
        /// </summary>
        static List<string> _layerNames;
        static void UpdateStoredLayerNames()
        {
            DataItemCollection icoll = Autodesk.AutoCAD.ApplicationServices.Application.UIBindings.Collections.Layers;
            // Each refresh builds a new list, using the count only as its initial capacity, and
            // fills it from every current item.
            _layerNames = new List<string>(icoll.Count);
            foreach (ICustomTypeDescriptor item in icoll)
            {
                _layerNames.Add(GetItemValue(item));
            }
        }
    }

}
