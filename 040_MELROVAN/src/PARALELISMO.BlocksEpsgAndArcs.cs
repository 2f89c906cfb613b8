/*
 * Provides AutoCAD drawing helpers that each work on the active document's database inside their
 * own transaction. They insert a scaled block reference into model space and fill its attributes
 * from tag and value pairs. They count database objects by class, and write or read Xrecords in
 * the named objects dictionary. They replace selected arcs, circles and lightweight polylines with
 * straight-segment polylines that keep the original's xdata. They also group selected entities by
 * a key read from their AGKEXPORT xdata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Acap = Autodesk.AutoCAD.ApplicationServices;
using Adb = Autodesk.AutoCAD.DatabaseServices;
using Apr = Autodesk.AutoCAD.PlottingServices;
using Ag = Autodesk.AutoCAD.Geometry;
using Az = Autodesk.AutoCAD.Runtime;
using Aed = Autodesk.AutoCAD.EditorInput;
using Awnd = Autodesk.AutoCAD.Windows;
using Ara = Autodesk.AutoCAD.ApplicationServices.Application;
using Acmmgd = Autodesk.AutoCAD.Colors;

namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Inserts a reference to the block definition nomeBloco at pontoInsercao in model space,
        /// scaled uniformly by ESCALA, and gives it one attribute reference per attribute
        /// definition. TAGSVALS holds tag and value pairs: item 0 of each inner list is compared to
        /// the tag and item 1 becomes the text, so each inner list needs at least two entries. If
        /// the block name is absent, a message is written and the method returns with the
        /// transaction uncommitted, so nothing is added.
        /// </summary>
        public static void InserirBlocoComAtributosMetodo(string nomeBloco, Ag.Point3d pontoInsercao, double ESCALA, List<List<string>> TAGSVALS)
        {
            Acap.DocumentCollection acDocMgr = Acap.Core.Application.DocumentManager;
            Acap.Document acDoc = acDocMgr.MdiActiveDocument;
            Adb.Database pDb = acDoc.Database;
            Aed.Editor ed = acDoc.Editor;
            using (Adb.Transaction tr = pDb.TransactionManager.StartTransaction())
            {
                try
                {
                    Adb.BlockTable blockTable = tr.GetObject(pDb.BlockTableId, Adb.OpenMode.ForRead) as Adb.BlockTable;

                    if (!blockTable.Has(nomeBloco))
                    {
                        ed.WriteMessage("\nBloco " + nomeBloco + " não encontrado.");
                        return;
                    }

                    Adb.BlockTableRecord acBlkTblRec = tr.GetObject(blockTable[nomeBloco], Adb.OpenMode.ForRead) as Adb.BlockTableRecord;
                    // Model space is opened for write because the new reference is appended to it.
                    Adb.BlockTableRecord blockTableRecord = tr.GetObject(blockTable[Adb.BlockTableRecord.ModelSpace], Adb.OpenMode.ForWrite) as Adb.BlockTableRecord;

                    Adb.BlockReference br = new Adb.BlockReference(pontoInsercao, acBlkTblRec.ObjectId);
                    br.ScaleFactors = new Ag.Scale3d(ESCALA, ESCALA, ESCALA);
                    // The reference is appended and registered with the transaction before any
                    // attributes are attached to it, because the attribute references are added
                    // through its AttributeCollection.
                    blockTableRecord.AppendEntity(br);
                    tr.AddNewlyCreatedDBObject(br, true);

                    if (acBlkTblRec.HasAttributeDefinitions)
                    {
                        // Enumerating the definition yields the ids of all its entities. Only
                        // attribute definitions survive the cast below, so geometry in the block
                        // is skipped.
                        foreach (Adb.ObjectId attId in acBlkTblRec)
                        {
                            Adb.AttributeDefinition attDef = tr.GetObject(attId, Adb.OpenMode.ForRead) as Adb.AttributeDefinition;

                            if (attDef != null)
                            {
                                using (Adb.AttributeReference attRef = new Adb.AttributeReference())
                                {
                                    // Transforming by the reference's BlockTransform moves the
                                    // definition-relative position to the insertion point and
                                    // applies the scale. For example, a definition position of
                                    // (1,0) with ESCALA 2 and insertion (100,50) gives (102,50).
                                    attRef.Position = attDef.Position.TransformBy(br.BlockTransform);
                                    attRef.Rotation = attDef.Rotation;
                                    attRef.Tag = attDef.Tag;
                                    attRef.FieldLength = attDef.FieldLength;
                                    // Height is scaled separately because it is copied as a plain
                                    // number. A definition height of 2.5 with ESCALA 10 gives 25.
                                    attRef.Height = attDef.Height * ESCALA;

                                    // Every pair is checked with no early exit, so if a tag
                                    // appears twice in TAGSVALS the later value is the one kept.
                                    // The match uses C# string equality, which is case-sensitive.
                                    // Tags with no pair get no TextString assigned here.
                                    foreach (List<string> attVal in TAGSVALS)
                                    {
                                        if (attRef.Tag == attVal[0])
                                        {
                                            attRef.TextString = attVal[1];
                                        }
                                    }
                                    br.AttributeCollection.AppendAttribute(attRef);
                                    tr.AddNewlyCreatedDBObject(attRef, true);
                                }
                            }
                        }
                    }
                    tr.Commit();
                    ed.WriteMessage("\nBloco inserido com atributos.");
                }
                catch (Az.Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    tr.Abort();
                }
            }
        }

        /// <summary>
        /// Walks every handle value from the block table's handle up to, but not including, the
        /// database handseed, which is the next handle the database would assign. Each handle that
        /// resolves to an ObjectId is grouped under its runtime class name. Handles that do not
        /// resolve are skipped. The result is shown as one message box line per class, in the form
        /// "&lt;class name&gt; &lt;count&gt;".
        /// </summary>
        public static void cata()
        {
            Acap.Document acDoc;
            acDoc = Acap.Core.Application.DocumentManager.MdiActiveDocument;
            Adb.Database acCurDb = acDoc.Database;

            Dictionary<string, List<Adb.ObjectId>> Dic_MxOb = new Dictionary<string, List<Adb.ObjectId>>();

            using (Adb.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                for (long i = acCurDb.BlockTableId.Handle.Value; i < acCurDb.Handseed.Value; i++)
                {
                    Adb.ObjectId acObjId = Adb.ObjectId.Null;
                    if (acCurDb.TryGetObjectId(new Adb.Handle(i), out acObjId))
                    {
                        string Dic_Key = acObjId.ObjectClass.Name;
                        // The first id seen for a class creates that class's list. Later ids of
                        // the same class are appended to it.
                        if (!Dic_MxOb.Keys.Contains(Dic_Key)) Dic_MxOb.Add(Dic_Key, new List<Adb.ObjectId>());

                        Dic_MxOb[Dic_Key].Add(acObjId);
                    }
                }
                System.Windows.Forms.MessageBox.Show(string.Join("\n", Dic_MxOb.Select(d => d.Key + " " + d.Value.Count)));
                acTrans.Commit();
            }
        }

        /// <summary>
        /// Stores the integer held in the LISP symbol EPSG in an Xrecord under the key AGE_CS in
        /// the named objects dictionary. The conversion runs before the try, so any exception it
        /// raises is not handled by the empty handler below.
        /// </summary>
        [Az.CommandMethod("GFEPSGWRITER")]
        public void WriteGFEPSG()
        {
            Acap.Document doc = Acap.Core.Application.DocumentManager.MdiActiveDocument;
            Aed.Editor ed = doc.Editor;
            Adb.Database db = doc.Database;
            long epsg = System.Convert.ToInt64(doc.GetLispSymbol("EPSG"));

            // AutoCAD runtime exceptions are swallowed by the empty handler. Because the
            // transaction is then disposed without a commit, nothing written before the error is
            // kept.
            try
            {
                // now we can start a transaction
                using (Adb.Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // get the dictionary
                    Adb.DBDictionary dbDict;
                    dbDict = (Adb.DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, Adb.OpenMode.ForWrite);

                    // new XRecord
                    Adb.Xrecord myXRecord = new Adb.Xrecord();
                    myXRecord.Data = new Adb.ResultBuffer(new Adb.TypedValue((int)Adb.DxfCode.ExtendedDataInteger32, epsg));
                    // SetAt replaces an existing entry with the same key, so repeated runs leave a
                    // single AGE_CS record holding the latest value.
                    dbDict.SetAt("AGE_CS", myXRecord);
                    tr.AddNewlyCreatedDBObject(myXRecord, true);

                    // save it
                    tr.Commit();
                } // tr goes out of scope and is disposed
            }
            catch (Az.Exception ex)
            {
            } finally
            {
            }
        }

        /// <summary>
        /// Writes an Xrecord named MyData holding a 16-bit integer and a text value. It then reads
        /// the record back from the same dictionary within the same transaction and shows each
        /// value in its own message box. The text shows the numeric DXF type code: "70. 1234" for
        /// the integer and "1. This drawing has been processed" for the text.
        /// </summary>
        public void WriteToNOD()
        {
            Acap.Document doc = Acap.Core.Application.DocumentManager.MdiActiveDocument;
            Aed.Editor ed = doc.Editor;
            Adb.Database db = doc.Database;

            try
            {
                // now we can start a transaction
                using (Adb.Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // get the dictionary
                    Adb.DBDictionary dbDict;
                    dbDict = (Adb.DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, Adb.OpenMode.ForWrite);

                    // new XRecord
                    Adb.Xrecord myXRecord = new Adb.Xrecord();
                    myXRecord.Data = new Adb.ResultBuffer(
                        new Adb.TypedValue((int)Adb.DxfCode.Int16, 1234),
                        new Adb.TypedValue((int)Adb.DxfCode.Text, "This drawing has been processed"));
                    dbDict.SetAt("MyData", myXRecord);
                    tr.AddNewlyCreatedDBObject(myXRecord, true);

                    // get back the data from a past drawing access
                    Adb.ObjectId objId = dbDict.GetAt("MyData");
                    Adb.Xrecord getback = (Adb.Xrecord)tr.GetObject(objId, Adb.OpenMode.ForRead);

                    // iterate through the data
                    Adb.ResultBufferEnumerator iter = getback.Data.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        Adb.TypedValue tVal = (Adb.TypedValue)iter.Current;
                        System.Windows.Forms.MessageBox.Show("===== OUR DATA: " + tVal.TypeCode.ToString() + ". " + tVal.Value.ToString());
                    }

                    // save it
                    tr.Commit();

                } // tr goes out of scope and is disposed
            }
            catch (Az.Exception ex)
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// Uses the string value of the LISP symbol TABLE as a key into the named objects
        /// dictionary, then opens that Xrecord and enumerates its typed values. A key that is not
        /// in the dictionary raises an AutoCAD exception, which the empty handler swallows; the
        /// transaction then ends without a commit.
        /// </summary>
        public void Le_dados_propriedades()
        {
            Acap.Document doc = Acap.Core.Application.DocumentManager.MdiActiveDocument;
            Aed.Editor ed = doc.Editor;
            Adb.Database db = doc.Database;

            string str = doc.GetLispSymbol("TABLE").ToString();

            try
            {
                // now we can start a transaction
                using (Adb.Transaction tr = db.TransactionManager.StartTransaction())
                {
                    Adb.ObjectId objId = ((Adb.DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, Adb.OpenMode.ForWrite)).GetAt(str);
                    Adb.ResultBufferEnumerator iter = ((Adb.Xrecord)tr.GetObject(objId, Adb.OpenMode.ForRead)).Data.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        Adb.TypedValue tVal = iter.Current;
                    }

                    // save it
                    tr.Commit();
                }
            }
            catch (Az.Exception ex)
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// Command that replaces curved geometry with chords. A_ANGMIN is read as an angle step in
        /// degrees. The user then selects objects, and each arc, circle or lightweight polyline is
        /// sampled into points, erased, and recreated as a polyline on the same layer and colour.
        /// The xdata list read from the original is applied to the new polyline. All objects share
        /// one transaction, so an AutoCAD exception undoes every conversion in the run.
        /// </summary>
        [Az.CommandMethod("K4R32R3")]
        public static void ARC2RETA()
        {
            Acap.Document acDoc = Acap.Core.Application.DocumentManager.MdiActiveDocument;
            Aed.Editor ed = acDoc.Editor;
            Adb.Database db = acDoc.Database;

            double ang_max = System.Convert.ToDouble(acDoc.GetLispSymbol("A_ANGMIN"));

            Adb.TypedValue[] filterlist = new Adb.TypedValue[5];
            filterlist.SetValue(new Adb.TypedValue(70, "<OR"), 0);
            filterlist.SetValue(new Adb.TypedValue((int)Adb.DxfCode.Start, "ARC"), 1);
            filterlist.SetValue(new Adb.TypedValue((int)Adb.DxfCode.Start, "CIRCLE"), 2);
            filterlist.SetValue(new Adb.TypedValue((int)Adb.DxfCode.Start, "LWPOLYLINE"), 3);
            filterlist.SetValue(new Adb.TypedValue(70, "OR>"), 4);
            Aed.SelectionFilter acFilter;

            acFilter = new Aed.SelectionFilter(filterlist);
            acSSPrompt = ed.GetSelection();

            if (acSSPrompt.Status == Aed.PromptStatus.OK)
            {
                Aed.SelectionSet acSSet = acSSPrompt.Value;

                using (Adb.Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Objects are processed independently. Pt2d_ starts empty for each object
                        // and is filled only by the polyline branch.
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            List<Ag.Point2d> Pt2d_ = new List<Ag.Point2d>();

                            Adb.ObjectId acObjIdReg = acSSet.GetObjectIds()[i];

                            Adb.DBObject acObj = tr.GetObject(acObjIdReg, Adb.OpenMode.ForWrite);

                            // The xdata is read while the original still exists, because the
                            // original is erased before its replacement is created.
                            List<string> LISTDADOSAGK = Get_AGKXData(acObjIdReg);

                            // The runtime type name must match exactly, so at most one of the
                            // three branches runs for a given object.
                            if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Arc")
                            {
                                Ag.Point2dCollection POINTS = new Ag.Point2dCollection();

                                Adb.Arc acArc;
                                acArc = acObj as Autodesk.AutoCAD.DatabaseServices.Arc;
                                Adb.Arc ptArc;
                                ptArc = acArc;

                                double start_angle;
                                start_angle = ptArc.StartAngle;
                                double end_angle;
                                end_angle = ptArc.EndAngle;
                                double delta_angle;
                                delta_angle = ptArc.TotalAngle;

                                if ((acArc != null))
                                {
                                    string layer;
                                    layer = ptArc.Layer;
                                    Ag.Point3d center;
                                    center = ptArc.Center;

                                    double radius;
                                    radius = ptArc.Radius;
                                    double numSeg;
                                    double delta;

                                    // Truncating the swept angle in degrees divided by the step
                                    // gives the number of chords. For example, a 95 degree arc
                                    // with ang_max 10 gives 9 chords of about 10.56 degrees each,
                                    // so truncation never makes a step smaller than ang_max.
                                    numSeg = System.Convert.ToDouble(System.Math.Truncate((delta_angle / Math.PI) * 180 / ang_max));
                                    delta = delta_angle / System.Convert.ToDouble(numSeg);
                                    // The bound is inclusive, so numSeg plus 1 points are
                                    // produced, covering both the start and the end of the arc.
                                    // With 9 chords that is 10 points.
                                    for (int j = 0; j <= numSeg; j++)
                                    {
                                        POINTS.Add(PolarPoints(new Ag.Point2d(center.X, center.Y), start_angle + delta * j, radius));
                                    }
                                }

                                // A polyline needs at least two points. When fewer exist, the
                                // original arc is left untouched.
                                if (POINTS.Count > 1)
                                {
                                    acArc.Erase();

                                    // Arcs and circles have no width, so the replacement polyline
                                    // gets width 0.
                                    Set_AGKXData(CriaPlineLayerCorEsp(POINTS, acArc.Layer, acArc.Color, 0), LISTDADOSAGK);
                                }
                            }

                            if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Circle")
                            {
                                Ag.Point2dCollection POINTS = new Ag.Point2dCollection();
                                Adb.Circle acCircle;
                                acCircle = acObj as Autodesk.AutoCAD.DatabaseServices.Circle;

                                if ((acCircle != null))
                                {
                                    string layer;
                                    layer = acCircle.Layer;
                                    Ag.Point3d center;
                                    center = acCircle.Center;
                                    double radius;
                                    radius = acCircle.Radius;

                                    double numSeg;
                                    double delta;

                                    // For a circle the whole 360 degrees is divided by the step.
                                    // For example, ang_max 7 gives 51 chords of about 7.06 degrees
                                    // each. Points start at angle 0 from the centre.
                                    numSeg = System.Convert.ToDouble(Math.Truncate(360 / ang_max));
                                    delta = 2.0 * Math.PI / numSeg;

                                    // The inclusive bound adds a final point at 2π, which lands on
                                    // the first point and closes the ring.
                                    for (int j = 0; j <= numSeg; j++)
                                    {
                                        POINTS.Add(PolarPoints(new Ag.Point2d(center.X, center.Y), delta * j, radius));
                                    }
                                }

                                if (POINTS.Count > 1)
                                {
                                    acCircle.Erase();

                                    Set_AGKXData(CriaPlineLayerCorEsp(POINTS, acCircle.Layer, acCircle.Color, 0), LISTDADOSAGK);
                                }
                            }

                            if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                            {
                                Adb.Polyline acPolyLn;
                                acPolyLn = acObj as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                Ag.Point2dCollection acPoints = new Ag.Point2dCollection();

                                if (acPolyLn != null)
                                {
                                    // Arc segments are replaced by sampled points, and other
                                    // segments contribute their start vertex. Points are appended
                                    // in vertex order, so the chords follow the polyline's
                                    // direction.
                                    for (int j = 0; j < acPolyLn.NumberOfVertices; j++)
                                    {
                                        if (acPolyLn.GetSegmentType(j) == Autodesk.AutoCAD.DatabaseServices.SegmentType.Arc)
                                        {
                                            Ag.CircularArc2d arcdata = acPolyLn.GetArcSegment2dAt(j);
                                            int numSeg;
                                            double deltaSeg;

                                            double arc_length;
                                            // This is the length of arc that ang_max degrees spans
                                            // at this radius. For example, radius 100 and ang_max
                                            // 7 give about 12.22.
                                            arc_length = (2 * Math.PI * arcdata.Radius) / 360 * ang_max;

                                            double seg_arc_length;
                                            // This holds the segment's arc
                                            // length, found as the parameter interval in radians
                                            // times the radius.
                                            seg_arc_length = arcdata.GetInterval().Length * arcdata.Radius;

                                            // A quarter circle of radius 100 is about 157.08 long.
                                            // With that step it gives truncate(157.08/12.22) = 12
                                            // chords, each about 13.09 long.
                                            numSeg = System.Convert.ToInt32(Math.Truncate(seg_arc_length / (arc_length)));
                                            deltaSeg = seg_arc_length / System.Convert.ToDouble(numSeg);

                                            // When there are fewer than 5 chords or a chord is
                                            // longer than 3, a count that gives chords of about 3
                                            // units is tried instead and kept only if it is
                                            // larger. In the example above, truncate(157.08/3) =
                                            // 52 replaces 12.
                                            if (numSeg < 5 || deltaSeg > 3.0)
                                            {
                                                double resulPol;
                                                resulPol = Math.Truncate(seg_arc_length / 3);

                                                if (resulPol > numSeg)
                                                {
                                                    numSeg = System.Convert.ToInt32(resulPol);
                                                }
                                            }
                                            // A zero count occurs when the arc is shorter than
                                            // both the angle-based length and 3 units. It falls
                                            // back to 3 samples.
                                            if (numSeg == 0) numSeg = 3; // 3 é sugestão de numSeg voltar a calcular o deltaSeg

                                            if (arcdata != null)
                                            {
                                                List<Ag.Point2d> POINTS = arcdata.GetSamplePoints(numSeg).ToList();

                                                if (Pt2d_.Count > 0)
                                                {
                                                    // The first sample is dropped when it lies within
                                                    // 0.01 of the last collected point, so the joint
                                                    // with the previous segment is not doubled.
                                                    if (Pt2d_.Last().GetDistanceTo(POINTS[0]) < 0.01) POINTS.RemoveAt(0);
                                                }

                                                Pt2d_.AddRange(POINTS);
                                            }
                                        }
                                        else
                                        {
                                            Ag.Point2d Ini_Prt = acPolyLn.GetPoint2dAt(j);

                                            if (Pt2d_.Count > 0)
                                            {
                                                // A vertex within 0.01 of the last collected point
                                                // is skipped. This usually means the end of a
                                                // preceding arc's samples already placed it.
                                                if (Pt2d_.Last().GetDistanceTo(Ini_Prt) > 0.01)
                                                {
                                                    Pt2d_.Add(acPolyLn.GetPoint2dAt(j));
                                                }
                                            }
                                            else
                                            {
                                                Pt2d_.Add(acPolyLn.GetPoint2dAt(j));
                                            }
                                        }
                                    }
                                    // The polyline's end point is appended unconditionally. A
                                    // duplicate it creates is removed by the 0.001 pass below.
                                    Pt2d_.Add(new Ag.Point2d(acPolyLn.EndPoint.X, acPolyLn.EndPoint.Y));
                                }

                                Ag.Point2dCollection todosPts = new Ag.Point2dCollection();
                                foreach (Ag.Point2d printPt2d in Pt2d_)
                                {
                                    todosPts.Add(printPt2d);
                                }

                                Acmmgd.Color color_ = acPolyLn.Color;

                                if (Pt2d_.Count > 1)
                                {
                                    acPolyLn.Erase();

                                    Ag.Point2dCollection POINTS = new Ag.Point2dCollection();
                                    POINTS.Add(todosPts[0]);

                                    for (int j = 1; j < todosPts.Count; j++)
                                    {
                                        if (todosPts[j - 1].GetDistanceTo(todosPts[j]) > 0.001)
                                        {
                                            POINTS.Add(todosPts[j]);
                                        }
                                    }

                                    // Unlike arcs and circles, the replacement for a polyline
                                    // keeps the original's constant width.
                                    Set_AGKXData(CriaPlineLayerCorEsp(POINTS, acPolyLn.Layer, acPolyLn.Color, acPolyLn.ConstantWidth), LISTDADOSAGK);
                                }
                            }
                        } // for do nº de objectos selecionados

                        // save it
                        tr.Commit();
                    }
                    catch (Az.Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }
            // The cursor is reset whether or not a selection was made.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// First registers the AGKEXPORT and AGKDATA application names if they are absent. Then,
        /// for each selected entity, it builds a key from the first three '#' separated fields of
        /// its AGKEXPORT ASCII xdata and groups entity ids under that key. The two returned lists
        /// are parallel: Vals_ObjIds[k] holds the ids whose key is Vals_Key[k]. Any exception
        /// aborts the transaction and returns whatever was gathered before it.
        /// </summary>
        public static (List<string>, List<List<Adb.ObjectId>>) laycft_statistics(Aed.SelectionSet acSSet)
        {
            Acap.Document acDoc = Acap.Core.Application.DocumentManager.MdiActiveDocument;
            Adb.Database acCurDb = acDoc.Database;
            Aed.Editor acCurEd = acDoc.Editor;

            List<string> Vals_Key = new List<string>();
            List<List<Adb.ObjectId>> Vals_ObjIds = new List<List<Adb.ObjectId>>();

            Adb.Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
            using (acTrans)
            {
                try
                {
                    // Reference to Registered Application table  
                    Adb.RegAppTable acRegAppTbl;
                    acRegAppTbl = acTrans.GetObject(acCurDb.RegAppTableId, Adb.OpenMode.ForRead, false) as Adb.RegAppTable;

                    // If our settings table is missing, we'll  
                    // add it
                    if (!acRegAppTbl.Has("AGKEXPORT"))
                    {
                        // The table was opened for read, so it is upgraded to write before a
                        // record is added.
                        acRegAppTbl.UpgradeOpen();

                        Adb.RegAppTableRecord acRegAppTblRec;
                        acRegAppTblRec = new Adb.RegAppTableRecord();

                        acRegAppTblRec.Name = "AGKEXPORT";
                        acRegAppTbl.Add(acRegAppTblRec);
                        acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                    }

                    // If our settings table is missing, we'll  
                    // add it
                    if (!acRegAppTbl.Has("AGKDATA"))
                    {
                        acRegAppTbl.UpgradeOpen();

                        Adb.RegAppTableRecord acRegAppTblRec;
                        acRegAppTblRec = new Adb.RegAppTableRecord();

                        acRegAppTblRec.Name = "AGKDATA";
                        acRegAppTbl.Add(acRegAppTblRec);
                        acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                    }

                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        Adb.ObjectId acObjIdReg = acSSet[i].ObjectId;

                        Adb.Entity acEnt = acTrans.GetObject(acObjIdReg, Adb.OpenMode.ForWrite) as Adb.Entity;

                        if (acEnt != null)
                        {
                            string getXData = "";

                            Adb.ResultBuffer rb;
                            rb = acEnt.GetXDataForApplication("AGKEXPORT");

                            if (rb != null)
                            {
                                Adb.ResultBufferEnumerator iter = rb.GetEnumerator();
                                while (iter.MoveNext())
                                {
                                    Adb.TypedValue value = iter.Current;

                                    // If the xdata holds several ASCII strings, each one
                                    // overwrites getXData, so the last one is used.
                                    if (value.TypeCode == (int)Adb.DxfCode.ExtendedDataAsciiString)
                                    {
                                        getXData = value.Value.ToString();
                                    }
                                }
                                rb.Dispose();

                                // Entities without AGKEXPORT xdata never reach here. Those whose
                                // string has fewer than three fields produce no key and are left
                                // out.
                                string[] Vals_xdata = getXData.Split('#');
                                string Vals_key = "";
                                if (Vals_xdata.Length > 2)
                                {
                                    // The fields are uppercased, so "lay#cft#a#extra" and
                                    // "LAY#Cft#A" both give the key "LAY#CFT#A". Fields after the
                                    // third are ignored.
                                    Vals_key = Vals_xdata[0].ToUpper() + "#" + Vals_xdata[1].ToUpper() + "#" + Vals_xdata[2].ToUpper();

                                    if (!Vals_Key.Contains(Vals_key))
                                    {
                                        Vals_Key.Add(Vals_key);
                                        Vals_ObjIds.Add(new List<Adb.ObjectId>() { acEnt.ObjectId });
                                    }
                                    else
                                    {
                                        // Both lists grow together, so the key's index in Vals_Key
                                        // is also the index of its id list in Vals_ObjIds.
                                        int idxLay_val = Vals_Key.IndexOf(Vals_key);
                                        Vals_ObjIds[idxLay_val].Add(acEnt.ObjectId);
                                    }
                                }
                            }
                        }
                    }
                    // The commit keeps any application names registered above. The entities were
                    // opened for write but are not modified here.
                    acTrans.Commit();
                }
                catch
                {
                    acTrans.Abort();
                }
            }

            return (Vals_Key, Vals_ObjIds);
        }
    }
}
