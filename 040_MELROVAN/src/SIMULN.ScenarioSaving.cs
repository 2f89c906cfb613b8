/*
 * Erases polylines on the covered layer that the user picks, together with the lines lying inside
 * them, and saves drawing state as scenarios kept on layers whose names start with "AGK-".
 * del_region reads layer names and colours from LISP symbols into AGENGINE. It then repeats a
 * pick-and-erase pass while covered polylines exist and each prompt returns a point. Saving a
 * scenario first erases anything already on the target layer, then creates that layer with a
 * semicolon-joined settings string. It then deep-clones IDSOFFS and the CVID1, CVID2, SVID1 and
 * SVID2 objects onto the layer with XData tags through MarcaObjetos. MontaLvCenarios rebuilds the
 * scenario list from the layer table, and the restore button passes the selected name back with
 * its "AGK-" prefix.
 */
using AGK_Translation_Loader;
using AGE;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using ComboBox = System.Windows.Forms.ComboBox;
using ListBox = System.Windows.Forms.ListBox;
using MessageBox = System.Windows.Forms.MessageBox;
using TextBox = System.Windows.Forms.TextBox;

namespace MELROVAN
{
    public partial class SIMULN : System.Windows.Forms.Form
    {
        public void del_region()
        {
            Document DOC = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ED = DOC.Editor;
            Database DB = DOC.Database;
            // Locks the active document for every edit below; the lock is released only when this
            // using block ends, after the form has been shown again.
            using (DocumentLock DL = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                // The second selection filter below reads these AGENGINE layer names, so they are
                // refreshed from the drawing's LISP symbols on each call.
                AGENGINE.LAY_GUIDELINES = DOC.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(DOC.GetLispSymbol("COR_LAY_PLANTIO").ToString());
                AGENGINE.LAY_OPTIMIZED_GUIDELINES = DOC.GetLispSymbol("NOM_LAY_MANOBRAS").ToString();
                AGENGINE.RGB_OPTIMIZED_GUIDELINES = AGENGINE.AGE_STR2COLOR(DOC.GetLispSymbol("COR_LAY_MANOBRAS").ToString());
                AGENGINE.LAY_CROPLINES = DOC.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
                AGENGINE.RGB_CROPLINES = AGENGINE.AGE_STR2COLOR(DOC.GetLispSymbol("COR_LAY_COLHEITA").ToString());

                // Hides the form so the user can pick in the drawing; Show at the end brings it
                // back.
                Hide();

                // Each pass erases at most one picked polyline and its lines; the loop ends when
                // no polyline is found on LAY_COVERED or the prompt does not return a point.
                bool IGUAIS = true;
                while (IGUAIS)
                {
                    TypedValue[] TVS = new TypedValue[4];
                    TVS.SetValue(new TypedValue(-4, "<AND"), 0);
                    TVS.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                    TVS.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_COVERED), 2);
                    TVS.SetValue(new TypedValue(-4, "AND>"), 3);
                    SelectionFilter FILTRO = new SelectionFilter(TVS);
                    PromptSelectionResult RET = ED.SelectAll(FILTRO);
                    if (RET.Status == PromptStatus.OK)
                    {
                        SelectionSet SS = RET.Value;
                        Transaction TR = DB.TransactionManager.StartTransaction();
                        using (TR)
                        {
                            // OSMODE is saved before being set to 0 so running object snaps do not
                            // move the picked point; it is put back right after the prompt and
                            // again in the catch.
                            short OSMODE = (short)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("OSMODE");
                            try
                            {
                                // Congelar_Layer is called with false before the prompt and with
                                // true right after it, so the call pair brackets the pick on
                                // LAY_COVERED.
                                Congelar_Layer(AGENGINE.LAY_COVERED, false);
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", 0);

                                PromptPointResult resultado;
                                // AllowNone lets the user press Enter to finish; any status other
                                // than OK sets IGUAIS false and ends the loop.
                                PromptPointOptions opcoes = new PromptPointOptions("")
                                {
                                    Message = I18n.TXT("@GOFARM_string19"),
                                    AllowNone = true
                                };
                                resultado = DOC.Editor.GetPoint(opcoes);

                                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", OSMODE);
                                Congelar_Layer(AGENGINE.LAY_COVERED, true);

                                if (resultado.Status == PromptStatus.OK)
                                {
                                    Point3d pt = resultado.Value;
                                    Coordinate C = new Coordinate(pt.X, pt.Y);

                                    // LLPOLIGONOS is filled in selection-set order, so the index
                                    // returned by AGE_SELECT_COVERED is used directly as an index
                                    // into SS.
                                    List<List<Coordinate>> LLPOLIGONOS = new List<List<Coordinate>>();
                                    List<Coordinate> LC = new List<Coordinate>();
                                    List<Coordinate> LPROX = new List<Coordinate>();
                                    int NRSEL = -1;

                                    for (int i = 0; i < SS.Count; i++)
                                    {
                                        ObjectId ID = SS.GetObjectIds()[i];
                                        Polyline PL = TR.GetObject(ID, OpenMode.ForWrite) as Polyline;
                                        bool FECHADO = PL.Closed;
                                        if (PL != null)
                                        {
                                            LC = new List<Coordinate>();
                                            for (int k = 0; k < PL.NumberOfVertices; k++)
                                            {
                                                LC.Add(new Coordinate(PL.GetPoint2dAt(k).X, PL.GetPoint2dAt(k).Y));
                                            }
                                            // A closed polyline gets its first vertex appended, so
                                            // a closed square of 4 vertices yields 5 coordinates
                                            // ending where it began.
                                            if (FECHADO)
                                            {
                                                LC.Add(LC[0]);
                                            }
                                            LLPOLIGONOS.Add(LC);
                                        }
                                    }
                                    (int, List<Coordinate>) ret = AGENGINE.AGE_SELECT_COVERED(LLPOLIGONOS, C);
                                    // A negative index means no polygon was chosen; the returned
                                    // coordinate list is kept in LPROX and used below to test
                                    // which lines lie inside.
                                    NRSEL = ret.Item1;
                                    LPROX = ret.Item2;
                                    if (NRSEL > -1)
                                    {
                                        ObjectId ID = SS.GetObjectIds()[NRSEL];
                                        Polyline PL = TR.GetObject(ID, OpenMode.ForWrite) as Polyline;
                                        PL.Erase();
                                    }

                                    // The line layers checked are planting, harvest, manoeuvre and
                                    // "SLOPES_CHECK". The layer is tested again inside the loop
                                    // with both names upper-cased, so letter case does not matter.
                                    TypedValue[] TVS2 = new TypedValue[9];
                                    TVS2.SetValue(new TypedValue(-4, "<AND"), 0);
                                    TVS2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                                    TVS2.SetValue(new TypedValue(-4, "<OR"), 2);
                                    TVS2.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_GUIDELINES), 3);
                                    TVS2.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_CROPLINES), 4);
                                    TVS2.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_OPTIMIZED_GUIDELINES), 5);
                                    TVS2.SetValue(new TypedValue((int)DxfCode.LayerName, "SLOPES_CHECK"), 6);
                                    TVS2.SetValue(new TypedValue(-4, "OR>"), 7);
                                    TVS2.SetValue(new TypedValue(-4, "AND>"), 8);
                                    FILTRO = new SelectionFilter(TVS2);
                                    RET = ED.SelectAll(FILTRO);
                                    if (RET.Status == PromptStatus.OK)
                                    {
                                        SS = RET.Value;
                                        for (int i = 0; i < SS.Count; i++)
                                        {
                                            ObjectId ID = SS.GetObjectIds()[i];
                                            Polyline PL = TR.GetObject(ID, OpenMode.ForWrite) as Polyline;
                                            if (PL != null)
                                            {
                                                string LAYER = PL.Layer.ToUpper();
                                                if (LAYER == AGENGINE.LAY_GUIDELINES.ToUpper() || LAYER == AGENGINE.LAY_CROPLINES.ToUpper() || LAYER == AGENGINE.LAY_OPTIMIZED_GUIDELINES.ToUpper() || LAYER == "SLOPES_CHECK")
                                                {
                                                    bool FECHADO = PL.Closed;
                                                    LC = new List<Coordinate>();
                                                    for (int k = 0; k < PL.NumberOfVertices; k++)
                                                    {
                                                        LC.Add(new Coordinate(PL.GetPoint2dAt(k).X, PL.GetPoint2dAt(k).Y));
                                                    }
                                                    if (FECHADO)
                                                    {
                                                        LC.Add(LC[0]);
                                                    }
                                                    // Only lines that AGE_COVERED_CONTAINS reports as
                                                    // inside LPROX are erased; closed ones were closed
                                                    // as above before the test.
                                                    if (AGENGINE.AGE_COVERED_CONTAINS(LPROX, LC))
                                                    {
                                                        PL.Erase();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    IGUAIS = false;
                                }
                                // Commits even when no point was picked, in which case nothing was
                                // changed in this pass.
                                TR.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception EX)
                            {
                                // On an AutoCAD exception this pass's edits are discarded and
                                // OSMODE restored; IGUAIS stays true, so the loop selects and
                                // prompts again.
                                TR.Abort();
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", OSMODE);
                            }
                        }
                    }
                    else
                    {
                        IGUAIS = false;
                    }
                }

                Show();
            }
        }

        private void tbCenarios_Click(object sender, EventArgs e)
        {

        }

        private void btnSalvarCen_Click(object sender, EventArgs e)
        {
            // false asks for a new timestamped layer rather than replacing the selected scenario.
            SalvarCenarioAtual(false);
        }
        public void SalvarCenarioAtual(bool REPLACE)
        {
            Document DOC = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ED = DOC.Editor;
            Database DB = DOC.Database;
            using (DocumentLock DL = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                // New names end in a day-month-year-hour-minute-second stamp, so two saves within
                // the same second produce the same name, and the step below first erases what is
                // already on that layer.
                string LAYERSET = "AGK-CENÁRIO " + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
                if (REPLACE == true)
                {
                    // Requires a selected item in lvCena; its text is stored upper-cased with AGK-
                    // removed by MontaLvCenarios, so the prefix is added back here.
                    LAYERSET = "AGK-" + lvCena.SelectedItems[0].SubItems[0].Text;
                }

                // Selects every entity on the target layer, of any type, so an earlier save under
                // the same name is cleared before new clones are added.
                TypedValue[] TVS = new TypedValue[1];
                TVS.SetValue(new TypedValue((int)DxfCode.LayerName, LAYERSET), 0);
                SelectionFilter FILTRO = new SelectionFilter(TVS);
                PromptSelectionResult RET = ED.SelectAll(FILTRO);
                if (RET.Status == PromptStatus.OK)
                {
                    SelectionSet SS = RET.Value;
                    Transaction TR = DB.TransactionManager.StartTransaction();
                    using (TR)
                    {
                        // excluir
                        try
                        {
                            for (int i = 0; i < SS.Count; i++)
                            {
                                Entity E = TR.GetObject(SS.GetObjectIds()[i], OpenMode.ForWrite) as Entity;
                                if (E != null)
                                {
                                    E.Erase();
                                }
                            }
                            // These erasures commit separately from the clones MarcaObjetos adds
                            // later; a failure here aborts only the erase.
                            TR.Commit();
                        }
                        catch { TR.Abort(); }
                    }
                }

                // Saves only when there are objects to save; otherwise the user is warned and
                // nothing else changes.
                if (IDSOFFS.Count > 0 || IDREGION != ObjectId.Null)
                {
                    // DADOS joins OPERACAO, 1 or 0 for SINGLEONLY, nrEntre, nrgraus, PTCURVA's X
                    // and Y at three decimals and BDID's handle with semicolons. With SINGLEONLY
                    // true and PTCURVA (10.5, 2) this gives
                    // OPERACAO;1;<nrEntre>;<nrgraus>;10.500;2.000;<handle>. The decimal separator
                    // follows the current culture.
                    string DADOS = OPERACAO;
                    if (SINGLEONLY == true) { DADOS += ";1"; } else { DADOS += ";0"; }
                    DADOS += ";" + nrEntre.Value.ToString();
                    DADOS += ";" + nrgraus.Value.ToString();
                    DADOS += ";" + PTCURVA.X.ToString("0.000") + ";" + PTCURVA.Y.ToString("0.000");
                    DADOS += ";" + BDID.Handle.ToString();

                    // The layer must exist before MarcaObjetos moves clones onto it; DADOS is
                    // passed to Cria_Layer along with a fixed grey colour.
                    Cria_Layer(LAYERSET, Color.FromArgb(100, 100, 100), DADOS);
                    Congelar_Layer(LAYERSET, true);
                    // Each call tags its clones with AGKCENARIO XData whose value is the field's
                    // name, so every clone records which field it came from; null ids are skipped
                    // inside MarcaObjetos.
                    MarcaObjetos(IDSOFFS, "AGKCENARIO", "IDSOFFS", LAYERSET);
                    MarcaObjetos(new List<ObjectId>() { CVID1 }, "AGKCENARIO", "CVID1", LAYERSET);
                    MarcaObjetos(new List<ObjectId>() { CVID2 }, "AGKCENARIO", "CVID2", LAYERSET);
                    MarcaObjetos(new List<ObjectId>() { SVID1 }, "AGKCENARIO", "SVID1", LAYERSET);
                    MarcaObjetos(new List<ObjectId>() { SVID2 }, "AGKCENARIO", "SVID2", LAYERSET);

                    // Refreshes the list so that the new or replaced scenario appears.
                    MontaLvCenarios();
                }
                else
                {
                    MessageBox.Show("Não há nenhuma linha no projeto atual!", "Sem Linhas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// Deep-clones each non-null id in LOIDS into model space and leaves the originals
        /// untouched. Each clone gets APPNAME XData holding VALUE and is moved to LAYER, which must
        /// already exist. All of this runs in one transaction that an AutoCAD exception aborts.
        /// </summary>
        public static void MarcaObjetos(List<ObjectId> LOIDS, string APPNAME, string VALUE, string LAYER)
        {
            Document docCur = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor edCur = docCur.Editor;
            Database dbCur = docCur.Database;
            using (DocumentLock DL = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Transaction trans = dbCur.TransactionManager.StartTransaction();
                using (trans)
                {
                    try
                    {
                        // XData can only be attached under an application name registered in the
                        // RegAppTable, so the name is added once if missing.
                        RegAppTable rAppTbl =
                          (RegAppTable)trans.GetObject(dbCur.RegAppTableId, OpenMode.ForRead);
                        if (rAppTbl.Has(APPNAME) == false)
                        {
                            rAppTbl.UpgradeOpen();
                            RegAppTableRecord rAppRec = new RegAppTableRecord();
                            rAppRec.Name = APPNAME;
                            rAppTbl.Add(rAppRec);
                            trans.AddNewlyCreatedDBObject(rAppRec, true);
                        }
                        foreach (ObjectId IDORIG in LOIDS)
                        {
                            if (IDORIG != ObjectId.Null)
                            {
                                ObjectIdCollection ids = new ObjectIdCollection();
                                ids.Add(IDORIG);
                                // A fresh mapping per object; after cloning it pairs the original
                                // id with the clone's id, which is looked up below.
                                IdMapping mapping = new IdMapping();

                                BlockTable bt = trans.GetObject(dbCur.BlockTableId, OpenMode.ForRead) as BlockTable;
                                ObjectId btrId = bt[BlockTableRecord.ModelSpace];

                                // Cloning with the model space record as owner puts the copy in
                                // model space, wherever the original lives.
                                dbCur.DeepCloneObjects(ids, btrId, mapping, false);

                                if (mapping.Contains(IDORIG))
                                {
                                    IdPair ip = mapping[IDORIG];
                                    ObjectId idClone = ip.Value;
                                    Entity Eclone = trans.GetObject(idClone, OpenMode.ForWrite) as Entity;
                                    if (Eclone != null)
                                    {
                                        // The XData is the application name followed by a single
                                        // ASCII string, VALUE.
                                        ResultBuffer rb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, APPNAME), new TypedValue((int)DxfCode.ExtendedDataAsciiString, VALUE));
                                        Eclone.XData = rb;
                                        rb.Dispose();
                                        Eclone.Layer = LAYER;
                                    }
                                }
                            }
                        }
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception EX)
                    {
                        trans.Abort();
                    }
                }
            }
        }
        /// <summary>
        /// Removes every character other than lowercase a to z, digits, space and slash; matching
        /// is case-sensitive, so "Área 12/B" becomes "rea 12/".
        /// </summary>
        public static string FiltraCaracteres(string input)
        {
            var pattern = @"[^a-z0-9 /]";
            var replacement = string.Empty;
            return System.Text.RegularExpressions.Regex.Replace(input, pattern, replacement);
        }
        /// <summary>
        /// Keeps layers whose name is longer than four characters and starts with AGK- in any case.
        /// Each is listed by the rest of its name upper-cased, so agk-Cenário 01 becomes CENÁRIO
        /// 01. The layer's description is kept beside it in LLAYCENARIOS.
        /// </summary>
        public void MontaLvCenarios()
        {
            Database DB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            LLAYCENARIOS = new List<List<string>>();

            // Only reads the layer table, so the transaction ends without Commit.
            using (Transaction trans = DB.TransactionManager.StartTransaction())
            {
                LayerTable LT = (LayerTable)trans.GetObject(DB.LayerTableId, OpenMode.ForRead);
                foreach (ObjectId ID in LT)
                {
                    LayerTableRecord LTR = trans.GetObject(ID, OpenMode.ForRead) as LayerTableRecord;
                    if (LTR.Name.Length > 4 && LTR.Name.Substring(0, 4).ToUpper() == "AGK-")
                    {
                        LLAYCENARIOS.Add(new List<string>() { LTR.Name.Substring(4).ToUpper(), LTR.Description });
                    }
                }
            }

            lvCena.Items.Clear();
            // ListView.Clear also removes the columns, so the single column added next does not
            // pile up across calls.
            lvCena.Clear();
            lvCena.BeginUpdate();
            lvCena.View = System.Windows.Forms.View.Details;
            lvCena.Columns.Add("Cenário");

            lvCena.Columns[0].Width = 280;

            foreach (List<string> s in LLAYCENARIOS)
            {
                // Only the name is shown; the description stays in LLAYCENARIOS.
                var item = new ListViewItem(new[] { s[0] });
                lvCena.Items.Add(item);
            }
            lvCena.EndUpdate();
        }

        private void btnRestCen_Click(object sender, EventArgs e)
        {
            // Does nothing when no item is selected; the AGK- prefix stripped by MontaLvCenarios
            // is put back before restoring.
            if (lvCena.SelectedItems.Count > 0)
            {
                RestauraCenario("AGK-" + lvCena.SelectedItems[0].SubItems[0].Text);
            }
        }
    }
}
