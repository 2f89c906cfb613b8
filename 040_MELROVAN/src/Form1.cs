/*
 * Adds the form's start-up translation and three AutoCAD drawing routines, two of them registered
 * as commands. The constructor builds the designer controls and then replaces their texts with
 * translated strings. The "ssp" command lets the user pick lightweight polylines one at a time,
 * toggling each in or out of a highlighted set while keeping a running vertex count. It then hands
 * that set to the editor as the implied selection. The "k9933" command takes two reference
 * polylines and walks the first in 5-unit steps, projecting each step onto the second. It collects
 * the single polyline, if any, that a short fence between them crosses, merges points and vertices
 * into one list, erases the crossed polylines and draws the list as a new polyline through
 * CriaPolilinhaLayer.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using Autodesk.Gis.Map.Project;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace MELROVAN
{
    public partial class Form1 : Form
    {
		/// <summary>
		/// A new resource manager is built on every call. It looks up ID in "MELROVAN.Idioma" for
		/// Program.myCulture.
		/// </summary>
		public static string TXT(string ID) { return (new System.Resources.ResourceManager( "MELROVAN.Idioma", typeof(Idioma).Assembly).GetString(ID, Program.myCulture)); }

        /// <summary>
        /// A Form2 instance is created whenever a Form1 is constructed, before the constructor body
        /// runs.
        /// </summary>
        Form2 f2 = new Form2();

        /// <summary>
        /// These public lists start empty rather than null, so code holding the form can read or
        /// add to them without a null check.
        /// </summary>
        public List<String> VVALS = new List<String>();
        public List<Double> VTOTS = new List<Double>();
        public List<List<Byte>> CORES = new List<List<Byte>>();
        public List<List<Object>> DESE = new List<List<Object>>();
        public List<List<Point2dCollection>> DESEDISCRETO = new List<List<Point2dCollection>>();

        public Form1()
        {
            // InitializeComponent must run first: the translation lines below set properties on
            // the controls it creates and would throw on null fields if moved above it.
            InitializeComponent();
            #region i18n
            // Only the controls listed in this region get translated text; any other control keeps
            // the text set in InitializeComponent.
            Text = AGK_Translation_Loader.I18n.TXT("@f1_Form1");
            groupBox3.Text = AGK_Translation_Loader.I18n.TXT("@f1_groupBox3");
            groupBox5.Text = AGK_Translation_Loader.I18n.TXT("@f1_groupBox5");
            btnCarregar.Text = AGK_Translation_Loader.I18n.TXT("@f1_btnCarregar");
            groupBox1.Text = AGK_Translation_Loader.I18n.TXT("@f1_groupBox1");
            label1.Text = AGK_Translation_Loader.I18n.TXT("@f1_label1");
            label2.Text = AGK_Translation_Loader.I18n.TXT("@f1_label2");
            label3.Text = AGK_Translation_Loader.I18n.TXT("@f1_label3");
            label4.Text = AGK_Translation_Loader.I18n.TXT("@f1_label4");
            label10.Text = AGK_Translation_Loader.I18n.TXT("@f1_label10");
            label9.Text = AGK_Translation_Loader.I18n.TXT("@f1_label9");
            label17.Text = AGK_Translation_Loader.I18n.TXT("@f1_label17");
            label11.Text = AGK_Translation_Loader.I18n.TXT("@f1_label11");
            label12.Text = AGK_Translation_Loader.I18n.TXT("@f1_label12");
            chkFiltroTemp.Text = AGK_Translation_Loader.I18n.TXT("@f1_chkFiltroTemp");
            btnFiltraDatas.Text = AGK_Translation_Loader.I18n.TXT("@f1_btnFiltraDatas");
            label6.Text = AGK_Translation_Loader.I18n.TXT("@f1_label6");
            label8.Text = AGK_Translation_Loader.I18n.TXT("@f1_label8");
            groupBox2.Text = AGK_Translation_Loader.I18n.TXT("@f1_groupBox2");
            btnIC.Text = AGK_Translation_Loader.I18n.TXT("@f1_btnIC");
            btnQN.Text = AGK_Translation_Loader.I18n.TXT("@f1_btnQN");
            btnDV.Text = AGK_Translation_Loader.I18n.TXT("@f1_btnDV");
            btnFC.Text = AGK_Translation_Loader.I18n.TXT("@f1_btnFC");
            label5.Text = AGK_Translation_Loader.I18n.TXT("@f1_label5");
            groupBox4.Text = AGK_Translation_Loader.I18n.TXT("@f1_groupBox4");
            chkInverter.Text = AGK_Translation_Loader.I18n.TXT("@f1_chkInverter");
            chkAjustar.Text = AGK_Translation_Loader.I18n.TXT("@f1_chkAjustar");
            btnGMT.Text = AGK_Translation_Loader.I18n.TXT("@f1_btnGMT");
            button2.Text = AGK_Translation_Loader.I18n.TXT("@f1_button2");
            groupBox7.Text = AGK_Translation_Loader.I18n.TXT("@f1_groupBox7");
            groupBox6.Text = AGK_Translation_Loader.I18n.TXT("@f1_groupBox6");
            rbDireto.Text = AGK_Translation_Loader.I18n.TXT("@f1_rbDireto");
            rbConectado.Text = AGK_Translation_Loader.I18n.TXT("@f1_rbConectado");
            rbInterpolado.Text = AGK_Translation_Loader.I18n.TXT("@f1_rbInterpolado");
            btnDis.Text = AGK_Translation_Loader.I18n.TXT("@f1_btnDis");
            // A ToolTip has one ToolTipTitle for every control it is attached to, so these radio
            // buttons show the titles that toolTip1, toolTip2 and toolTip3 were given in
            // InitializeComponent.
            toolTip1.SetToolTip(rbDireto, AGK_Translation_Loader.I18n.TXT("@f1_tt_rbDireto"));
            toolTip2.SetToolTip(rbConectado, AGK_Translation_Loader.I18n.TXT("@f1_tt_rbConectado"));
            toolTip3.SetToolTip(rbInterpolado, AGK_Translation_Loader.I18n.TXT("@f1_tt_rbInterpolado"));
            #endregion
        }

        /// <summary>
        /// Loops on single picks of LWPOLYLINE entities. Picking an entity not yet in the set
        /// highlights it and adds it; picking it again unhighlights it and drops it. The loop ends
        /// when a prompt returns no selection value.
        /// </summary>
        [CommandMethod("ssp")]
        public void select_preview()
        {
            //AutoCAD api variables
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            //getting active Civil 3d drawing
            CivilDocument doc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            // id.GetObject below has no transaction argument and relies on this one being the top
            // transaction. If an exception skips Commit, leaving the using block disposes the
            // transaction and aborts it.
            using (Transaction Tx = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {

                try
                {

                    // SingleOnly makes each GetSelection return after one pick, so the running
                    // count is printed after every click.
                    PromptSelectionOptions pmtSelOp = new PromptSelectionOptions();
                    pmtSelOp.SingleOnly = true;
                    pmtSelOp.SinglePickInSpace = true;



                    ObjectIdCollection idCol = new ObjectIdCollection();




                    // cd holds the total vertex count of the entities currently in idCol. Picking
                    // one with 120 vertices, then one with 30, gives 150; picking the first again
                    // gives 30.
                    int cd = 0;
                    PromptSelectionResult psr;
                    do
                    {

                        ed.WriteMessage("\nSelect: ");
                        //try click selection or window
                        psr = ed.GetSelection(pmtSelOp, new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") }));

                        // A cancelled or empty prompt leaves psr.Value null, which both skips this
                        // block and ends the do-while loop.
                        if (psr.Value != null)
                        {
                            for (int i = 0; i < psr.Value.Count; i++)
                            {
                                ObjectId id = psr.Value[i].ObjectId;

                                Polyline obj = ((Polyline)(id.GetObject(OpenMode.ForRead)));

                                // A second pick of the same entity undoes the first, so each id is
                                // in idCol at most once and cd never counts a polyline twice.
                                if (idCol.Contains(id))
                                {
                                    obj.Unhighlight();
                                    idCol.RemoveAt(idCol.IndexOf(id));
                                    cd -= obj.NumberOfVertices;

                                }
                                else
                                {
                                    obj.Highlight();
                                    idCol.Add(id);
                                    cd += obj.NumberOfVertices;

                                }
                            }
                            ed.WriteMessage("\nNúmero de vértices: " + cd);
                        }
                    }
                    while (psr.Value != null);

                    // With nothing collected, the command ends without touching the implied
                    // selection.
                    if (idCol.Count > 0)
                    {
                        ObjectId[] ids = new ObjectId[idCol.Count];
                        for (int i = 0; i < idCol.Count; i++)
                        {
                            ids[i] = idCol[i];
                        }
                        // ObjectIdCollection is copied into an array because
                        // SelectionSet.FromObjectIds takes ObjectId[].
                        SelectionSet finalSet = SelectionSet.FromObjectIds(ids);
                        // The collected polylines become the editor's implied selection, and the
                        // final GetSelection prompts once more with no filter.
                        ed.SetImpliedSelection(finalSet);
                        ed.GetSelection();
                    }

                    Tx.Commit();
                }
                catch (System.Exception exc)
                {
                    // The error text is written to the command line and the command returns. The
                    // using block then aborts the uncommitted transaction.
                    ed.WriteMessage(exc.Message); return;
                }

            }
        }

        /// <summary>
        /// Needs exactly two selected lightweight polylines. The first id of the selection set is
        /// walked, and the second, lpl, is the one each step is projected onto. Any other count, or
        /// a cancelled prompt, ends the command silently.
        /// </summary>
        [CommandMethod("k9933")]
        public static void pree()
        {
            //Get the document and database.
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            PromptSelectionOptions pmtSelOp = new PromptSelectionOptions();
            pmtSelOp.SingleOnly = false;
            pmtSelOp.SinglePickInSpace = true;
            ed.WriteMessage("\nSelecione as polilinhas vizinhas como referência para a correção: ");
            SelectionFilter filtro = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") });
            PromptSelectionResult selRes = ed.GetSelection(pmtSelOp, filtro);

            //Check the result.
            ObjectIdCollection idsCollect = new ObjectIdCollection();
            if (selRes.Status == PromptStatus.OK)
            {
                SelectionSet sset = selRes.Value;

                if (sset.Count == 2)
                {

                    // Every read, erase and the nested transaction in CriaPolilinhaLayer happen
                    // under this transaction. An abort in the catch block therefore rolls back the
                    // erased polylines and the new polyline together.
                    Transaction tx = db.TransactionManager.StartTransaction();
                    using (tx)
                    {
                        try
                        {
                            ObjectId rp = sset.GetObjectIds()[0];
                            Polyline rpl = (Polyline)tx.GetObject(rp, OpenMode.ForWrite);

                            ObjectId lp = sset.GetObjectIds()[1];
                            Polyline lpl = (Polyline)tx.GetObject(lp, OpenMode.ForWrite);

                            if (rpl != null && lpl != null)
                            {
                                Point3dCollection p3cCol = new Point3dCollection();
                                Point3d cpt = new Point3d();
                                ObjectIdCollection lpIds = new ObjectIdCollection();



                                // dst is rpl's length in drawing units; cdd is the distance along
                                // rpl of the next sample, growing by 5 each pass.
                                double dst = rpl.Length;
                                double cdd = 0;
                                double sig = 0;
                                Point3d cpp = rpl.StartPoint;
                                double dc = 0;
                                bool rr = true;
                                // Each pass handles cpp, the point stored by the pass before,
                                // while dpt is the newly sampled point. For a 12-unit rpl the
                                // handled points are the start twice, the point at 5, then the end
                                // point, after which rr is false.
                                while (rr)
                                {
                                    Point3d dpt = new Point3d();
                                    // Once cdd reaches or passes dst, the end branch stores the
                                    // last sample in dpt and moves cpp to rpl's end point for one
                                    // final pass.
                                    if (cdd < dst)
                                    {
                                        dpt = rpl.GetPointAtDist(cdd);

                                    }
                                    else
                                    {
                                        if (cpp != rpl.EndPoint)
                                        {
                                            dpt = cpp;
                                            cpp = rpl.EndPoint;
                                            rr = false;
                                        }
                                    }

                                    // This call's return value is not stored.
                                    angpts(new Point2d(cpp.X, cpp.Y), new Point2d(dpt.X, dpt.Y));

                                    // cpt is the point on lpl closest to the current point of rpl;
                                    // all fence and distance tests below use the pair cpp and cpt.
                                    cpt = lpl.GetClosestPointTo(cpp, false);

                                    //inicio
                                    if (sig == 0)
                                    {
                                        // On the first pass only, sig fixes the walking sense. If
                                        // rpl's start projects past the middle of lpl, such as a
                                        // distance of 70 on a 100-long lpl, sig becomes -1;
                                        // otherwise it becomes 1. dc records that first distance
                                        // along lpl.
                                        if (lpl.GetDistAtPoint(lpl.GetClosestPointTo(cpt, false)) > (lpl.Length / 2))
                                        {
                                            sig = -1;//invertido
                                        }
                                        else
                                        {
                                            sig = 1;
                                        }

                                        dc = lpl.GetDistAtPoint(lpl.GetClosestPointTo(cpt, false));
                                    }

                                    //Normal
                                    if (sig == 1)
                                    {
                                        // With sig 1, every step adds one midpoint and one id to
                                        // p3cCol and lpIds, keeping the two collections
                                        // index-aligned.
                                        Point3dCollection adicional = new Point3dCollection();

                                        double ang = angpts(new Point2d(cpp.X, cpp.Y), new Point2d(cpt.X, cpt.Y));
                                        double ang2 = angpts(new Point2d(cpt.X, cpt.Y), new Point2d(cpp.X, cpp.Y));

                                        // Each fence end is moved 0.1 from cpp and from cpt by
                                        // PolarPoints, using the angles angpts returns for the
                                        // pair taken in both orders.
                                        Point2d pset = PolarPoints(new Point2d(cpp.X, cpp.Y), ang, 0.1);
                                        Point2d pset2 = PolarPoints(new Point2d(cpt.X, cpt.Y), ang2, 0.1);

                                        adicional.Add(new Point3d(pset.X, pset.Y, 0));
                                        adicional.Add(new Point3d(pset2.X, pset2.Y, 0));



                                        // The fence between pset and pset2 is run with the same
                                        // LWPOLYLINE filter; its result tells whether exactly one
                                        // polyline lies across the gap between rpl and lpl.
                                        SelectionSet seo = ed.SelectFence(adicional, filtro).Value;

                                        // No crossing, or more than one, stores ObjectId.Null.
                                        // Only a single crossing polyline is recorded, and its
                                        // points are later used in place of the midpoint.
                                        if (seo == null)
                                        {

                                            p3cCol.Add(new Point3d((pset.X + pset2.X) / 2, (pset.Y + pset2.Y) / 2, 0));
                                            lpIds.Add(ObjectId.Null);
                                        }
                                        else
                                        {
                                            if (seo.Count > 1)
                                            {
                                                p3cCol.Add(new Point3d((pset.X + pset2.X) / 2, (pset.Y + pset2.Y) / 2, 0));
                                                lpIds.Add(ObjectId.Null);
                                            }
                                            else
                                            {
                                                p3cCol.Add(new Point3d((pset.X + pset2.X) / 2, (pset.Y + pset2.Y) / 2, 0));
                                                lpIds.Add(seo[0].ObjectId);
                                            }
                                        }
                                        // dc tracks the latest projected distance along lpl, which
                                        // the sig -1 branch compares against.
                                        dc = lpl.GetDistAtPoint(lpl.GetClosestPointTo(cpt, false));
                                    }
                                    else //invertido
                                    {
                                        // With sig -1 a step is kept only when its projection
                                        // along lpl is at or before the previous one. For example,
                                        // with dc at 70, a step projecting to 72 adds nothing and
                                        // leaves dc at 70.
                                        if (lpl.GetDistAtPoint(lpl.GetClosestPointTo(cpt, false)) <= dc)
                                        {

                                            Point3dCollection adicional = new Point3dCollection();

                                            double ang = angpts(new Point2d(cpp.X, cpp.Y), new Point2d(cpt.X, cpt.Y));
                                            double ang2 = angpts(new Point2d(cpt.X, cpt.Y), new Point2d(cpp.X, cpp.Y));

                                            Point2d pset = PolarPoints(new Point2d(cpp.X, cpp.Y), ang, 0.1);
                                            Point2d pset2 = PolarPoints(new Point2d(cpt.X, cpt.Y), ang2, 0.1);

                                            adicional.Add(new Point3d(pset.X, pset.Y, 0));
                                            adicional.Add(new Point3d(pset2.X, pset2.Y, 0));



                                            SelectionSet seo = ed.SelectFence(adicional, filtro).Value;

                                            if (seo == null)
                                            {

                                                p3cCol.Add(new Point3d((pset.X + pset2.X) / 2, (pset.Y + pset2.Y) / 2, 0));
                                                lpIds.Add(ObjectId.Null);
                                            }
                                            else
                                            {
                                                if (seo.Count > 1)
                                                {
                                                    p3cCol.Add(new Point3d((pset.X + pset2.X) / 2, (pset.Y + pset2.Y) / 2, 0));
                                                    lpIds.Add(ObjectId.Null);
                                                }
                                                else
                                                {
                                                    p3cCol.Add(new Point3d((pset.X + pset2.X) / 2, (pset.Y + pset2.Y) / 2, 0));
                                                    lpIds.Add(seo[0].ObjectId);
                                                }
                                            }
                                            dc = lpl.GetDistAtPoint(lpl.GetClosestPointTo(cpt, false));
                                        }
                                    }


                                    // The sampling step is fixed at 5 drawing units; it is not
                                    // read from the form's passoLei control.
                                    cdd += 5;
                                    cpp = dpt;


                                }

                                // pstls becomes the vertex list of the new polyline. cpa holds the
                                // last vertex index taken from a crossed polyline, starting at -1
                                // so that any index counts as new.
                                List<Point3d> pstls = new List<Point3d>();
                                int cpa = -1;
                                // camada falls back to the layer name "0" when no step found a
                                // crossing polyline; otherwise it ends as the layer of the last
                                // crossed polyline read.
                                string camada = 0.ToString();
                                for (int i = 0; i < p3cCol.Count; i++)
                                {
                                    // Steps with no single crossing contribute their midpoint,
                                    // skipped when an equal point is already in the list.
                                    if (lpIds[i] == ObjectId.Null)
                                    {
                                        if (!pstls.Contains(p3cCol[i]))
                                        {
                                            pstls.Add(p3cCol[i]);
                                        }
                                    }
                                    else
                                    {
                                        // idsCollect gathers each crossed polyline once; all of
                                        // them are erased after the loop.
                                        if (!idsCollect.Contains(lpIds[i]))
                                        {
                                            idsCollect.Add(lpIds[i]);
                                        }
                                        Polyline flyl = (Polyline)tx.GetObject(lpIds[i], OpenMode.ForWrite);
                                        camada = flyl.Layer;
                                        // A lightweight polyline's parameter is a vertex index
                                        // plus a fraction along the next segment, so the cast
                                        // keeps the index of the vertex at or before the closest
                                        // point. A parameter of 3.4 gives vertex 3.
                                        int pts = (int)flyl.GetParameterAtPoint(flyl.GetClosestPointTo(p3cCol[i], false));


                                        // Only when the very first step hit a polyline are that
                                        // polyline's leading vertices copied, so the new line
                                        // starts from the crossed polyline's nearer end.
                                        if (i == 0)
                                        {
                                            double cpst = flyl.GetParameterAtPoint(flyl.GetClosestPointTo(p3cCol[i], false));
                                            double rrs = flyl.GetParameterAtPoint(flyl.StartPoint);
                                            double rre = flyl.GetParameterAtPoint(flyl.EndPoint);

                                            // Example with vertices 0 to 9: a closest parameter of
                                            // 3.4 is nearer the start, so vertices 0, 1 and 2 are
                                            // added. A parameter of 7.2 is nearer the end, so
                                            // vertices 9 and 8 are added. The check below then
                                            // adds vertex 3 or 7.
                                            if (Math.Abs(cpst - rrs) < Math.Abs(cpst - rre))
                                            {
                                                for (int t = (int)rrs; t < pts; t++)
                                                {
                                                    pstls.Add(flyl.GetPointAtParameter(t));
                                                }
                                            }
                                            else
                                            {
                                                for (int v = (int)rre; v > pts; v--)
                                                {
                                                    pstls.Add(flyl.GetPointAtParameter(v));
                                                }
                                            }
                                        }


                                        // cpa stops consecutive steps landing on the same vertex
                                        // from adding it again, and the Contains test skips points
                                        // already taken.
                                        if (pts != cpa && !pstls.Contains(flyl.GetPointAtParameter(pts)))
                                        {
                                            pstls.Add(flyl.GetPointAtParameter(pts));

                                            cpa = pts;
                                        }
                                    }
                                }

                                // The crossed polylines are erased because their vertices are now
                                // carried in pstls; the IsErased check skips any already erased.
                                foreach (ObjectId fp in idsCollect)
                                {
                                    if (fp != ObjectId.Null)
                                    {
                                        if (!fp.IsErased)
                                        {
                                            Polyline del = (Polyline)tx.GetObject(fp, OpenMode.ForWrite);
                                            del.Erase();
                                        }
                                    }

                                }
                                // The merged points are drawn as a lightweight polyline (type 2)
                                // on camada. CriaPolilinhaLayer opens a nested transaction, so its
                                // result is kept only if this outer transaction commits.
                                CriaPolilinhaLayer(pstls, 2, camada);

                            }





                            tx.Commit();
                        }
                        catch (System.Exception ex)
                        {
                            // The error is shown in a dialog, and Abort rolls back every erase and
                            // addition made so far.
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                            tx.Abort();
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Adds one polyline to model space of the active drawing on layer LAYER. TIPO 2 makes a
        /// lightweight polyline and any other value makes a 3D polyline. It runs in its own
        /// transaction, which nests inside any transaction the caller already has open.
        /// </summary>
        public static void CriaPolilinhaLayer(List<Point3d> LPTS, int TIPO, string LAYER)
        {
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction Tx = db.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.BlockTable bkt = (Autodesk.AutoCAD.DatabaseServices.BlockTable)Tx.GetObject(db.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)Tx.GetObject(bkt[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                // Model space is opened for write here, before the type branch, because both
                // branches append to it.
                if (TIPO == 2)
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Polyline poly = new Autodesk.AutoCAD.DatabaseServices.Polyline()
                   )
                    {
                        poly.Layer = LAYER;
                        foreach (Autodesk.AutoCAD.Geometry.Point3d item in LPTS)
                        {
                            // Every vertex is inserted at index 0, so the polyline's vertex order
                            // is the reverse of LPTS. For points [a, b, c] the vertices run c, b,
                            // a. The Z values are dropped.
                            poly.AddVertexAt(0, new Autodesk.AutoCAD.Geometry.Point2d(item.X, item.Y), 0, 0, 0);
                        }
                        btr.AppendEntity(poly);
                        Tx.AddNewlyCreatedDBObject(poly, true);
                    }
                }
                else
                {
                    // The 3D branch keeps each point's Z and appends the vertices in LPTS order.
                    using (Autodesk.AutoCAD.DatabaseServices.Polyline3d poly = new Autodesk.AutoCAD.DatabaseServices.Polyline3d())
                    {
                        poly.SetDatabaseDefaults();
                        poly.Layer = LAYER;
                        // The polyline is appended to model space before its vertices because
                        // AppendVertex adds them to a polyline already in the database.
                        btr.AppendEntity(poly);
                        foreach (Autodesk.AutoCAD.Geometry.Point3d item in LPTS)
                        {
                            using (Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d pvt = new Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d(item))
                            {
                                poly.AppendVertex(pvt);
                            }
                        }
                    }
                }
                // Nothing reaches the drawing until this Commit. When called from k9933, this
                // commit still depends on the outer transaction committing as well.
                Tx.Commit();
            }
        }
    }

}
