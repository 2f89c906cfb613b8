/*
 * Manages saved scenarios in the active drawing. Each scenario is a layer named "AGK-" plus the
 * list item's text; the layer description holds semicolon-separated settings, and its entities
 * carry "AGKCENARIO" xdata whose text names their role. RestauraCenario reads the description into
 * form fields and shared state, then copies each tagged entity into model space. Each copy's id
 * goes into the field chosen by its tag, and the boundary polygon is rebuilt from a hex handle
 * stored in the description. LigaDesligaControlesBnd enables most controls only when BDID is set,
 * so it runs after anything that changes BDID. The list view and button handlers route renames,
 * deletes, updates and exits through these methods, each inside a document lock and a transaction.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

using NetTopologySuite.Geometries;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CheckBox = System.Windows.Forms.CheckBox;
using ListView = System.Windows.Forms.ListView;

namespace MELROVAN
{
    #region Class1
    public partial class SIMULN: Form
    {
        /// <summary>
        /// Restores the scenario on layer LAYCEN. Nothing changes, not even the form fields, unless
        /// SelectAll finds at least one entity that is on that layer and also has AGKCENARIO xdata.
        /// </summary>
        public void RestauraCenario(String LAYCEN)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Editor ed = doc.Editor;
            Database col = doc.Database;
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                // Both filter entries must match, so entities on the layer without the AGKCENARIO
                // xdata are never restored.
                TypedValue[] tvl = new TypedValue[2];
                tvl.SetValue(new TypedValue((int)DxfCode.LayerName, LAYCEN), 0);
                tvl.SetValue(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKCENARIO"), 1);
                SelectionFilter flt = new SelectionFilter(tvl);

                PromptSelectionResult res = ed.SelectAll(flt);

                if (res.Status == PromptStatus.OK)
                {
                    Transaction tr = col.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            string CenMELROVAN = "";
                            LayerTable lyt = (LayerTable)tr.GetObject(col.LayerTableId, OpenMode.ForRead);
                            if (lyt.Has(LAYCEN))
                            {
                                // Expected description layout: [0] operation, [1] "1" for single
                                // mode, [2] value for nrEntre, [3] degrees (read only for
                                // "RETAS"), [4] and [5] point X and Y, [6] boundary handle in hex.
                                // For example, "RETAS;1;5;30;100;200;2A3" gives RETAS, single
                                // mode, 5, 30 degrees, point (100,200) and handle 2A3.
                                string[] DTS = ((LayerTableRecord)tr.GetObject(lyt[LAYCEN], OpenMode.ForRead)).Description.Split(';');
                                OPERACAO = DTS[0];
                                if (DTS[1] == "1")
                                {
                                    SINGLEONLY = true;
                                }
                                else
                                {
                                    SINGLEONLY = false;
                                }


                                nrEntre.Value = Convert.ToDecimal(Convert.ToDouble(DTS[2]));
                                // Only the "RETAS" operation reads the degree field and disables
                                // btnTrocaPT; every other operation enables it and ignores DTS[3].
                                if (OPERACAO == "RETAS")
                                {
                                    nrgraus.Value = Convert.ToDecimal(Convert.ToDouble(DTS[3]));
                                    btnTrocaPT.Enabled = false;
                                }
                                else
                                {
                                    btnTrocaPT.Enabled = true;
                                }
                                PTCURVA = new Point3d(Convert.ToDouble(DTS[4]), Convert.ToDouble(DTS[5]), 0);
                                // A scenario keeps only this point, not the picks of its curves.
                                PTCURVAS = new Point3d[2];
                                CenMELROVAN = DTS[6];
                            }
                            // Registers AGKCENARIO only when it is absent. UpgradeOpen moves the
                            // table to write mode in that case alone.
                            RegAppTable rat = (RegAppTable)tr.GetObject(col.RegAppTableId, OpenMode.ForRead, false);
                            if (!rat.Has("AGKCENARIO"))
                            {
                                rat.UpgradeOpen();

                                RegAppTableRecord ratr0 = new RegAppTableRecord();
                                ratr0.Name = "AGKCENARIO";

                                rat.Add(ratr0);
                                tr.AddNewlyCreatedDBObject(ratr0, true);

                            }
                            // Called with every flag set, before any copy is made, so whatever it
                            // removes cannot include the copies added below.
                            ApagaAntigas(true, true, true, true, true, true, true);
                            foreach (ObjectId ObjId in res.Value.GetObjectIds().ToList())
                                if (ObjId != ObjectId.Null)
                                {
                                    Entity ent = tr.GetObject(ObjId, OpenMode.ForWrite) as Entity;
                                    String TIPO = "";
                                    ResultBuffer resBuf = ent.GetXDataForApplication("AGKCENARIO");
                                    foreach (TypedValue tval in resBuf)
                                    {
                                        if (tval.TypeCode == 1000)
                                        {
                                            // TIPO is the text before the first '#' of the string
                                            // (code 1000) entries, so "CVID1#x" yields "CVID1".
                                            // When there are several such entries, the last one
                                            // wins.
                                            TIPO = tval.Value.ToString().Split('#')[0];
                                        }

                                    }
                                    resBuf.Dispose();
                                    ObjectIdCollection ObjICLine = new ObjectIdCollection();
                                    ObjICLine.Add(ObjId);
                                    // DeepCloneObjects leaves the original on the scenario layer
                                    // and puts a copy in model space. The scenario can therefore
                                    // be restored again, and idm maps each original id to its
                                    // copy's id.
                                    IdMapping idm = new IdMapping();
                                    ObjectId MSID = (tr.GetObject(col.BlockTableId, OpenMode.ForRead) as BlockTable)[BlockTableRecord.ModelSpace];
                                    col.DeepCloneObjects(ObjICLine, MSID, idm, false);
                                    if (idm.Contains(ObjId))
                                    {
                                        IdPair idp = idm[ObjId];
                                        ObjectId idclonedObj = idp.Value;

                                        // Only polyline copies are moved and routed. A copy of any
                                        // other entity type stays in model space on the scenario
                                        // layer.
                                        Polyline dcline = tr.GetObject(idclonedObj, OpenMode.ForWrite) as Polyline;
                                        if (dcline != null)
                                        {
                                            // Moving the copy to layer "0" keeps it outside the
                                            // layer-name selection that ExcluiCenario uses, so
                                            // deleting the scenario later does not erase restored
                                            // work.
                                            dcline.Layer = ("0");
                                            switch (TIPO)
                                            {
                                                // Offset lines accumulate in IDSOFFS. Copies whose
                                                // color equals true-color RGB red add to
                                                // STATS_LINES[4], and every offset's vertices go to
                                                // IncStats.
                                                case "IDSOFFS":
                                                    IDSOFFS.Add(dcline.ObjectId);

                                                    if (dcline.Color == Autodesk.AutoCAD.Colors.Color.FromRgb(255, 0, 0))
                                                    {
                                                        STATS_LINES[4]++;
                                                    }
                                                    List<Coordinate> LLC = new List<Coordinate>();
                                                    int TOT0 = dcline.NumberOfVertices;
                                                    for (int xv0 = 0; xv0 < TOT0; xv0++)
                                                    {
                                                        LLC.Add(new Coordinate(dcline.GetPoint2dAt(xv0).X, dcline.GetPoint2dAt(xv0).Y));
                                                    }
                                                    IncStats(LLC.ToArray(), 1, 0);
                                                    break;
                                                // A first curve or strip also sets the general CVID
                                                // or SVID. Second ones set only their own field. ACI
                                                // 8 draws them gray and the region below in ACI 2
                                                // yellow.
                                                case "CVID1":
                                                    CVID1 = dcline.ObjectId;
                                                    CVID = dcline.ObjectId;
                                                    dcline.ColorIndex = 8;
                                                    break;
                                                case "CVID2":
                                                    CVID2 = dcline.ObjectId;
                                                    dcline.ColorIndex = 8;
                                                    break;
                                                case "SVID1":
                                                    SVID1 = dcline.ObjectId;
                                                    SVID = dcline.ObjectId;
                                                    dcline.ColorIndex = 8;
                                                    break;
                                                case "SVID2":
                                                    SVID2 = dcline.ObjectId;
                                                    dcline.ColorIndex = 8;
                                                    break;
                                                case "IDREGION":
                                                    IDREGION = dcline.ObjectId;
                                                    dcline.ColorIndex = 2;
                                                    break;
                                            }
                                        }
                                    }
                                }
                            // The boundary is rebuilt only when the description supplied a handle
                            // in field 6.
                            if (CenMELROVAN != "")
                            {

                                // Cleared first, so a failed rebuild leaves no boundary polygon
                                // from a previous scenario.
                                POLBDY_ORI = null;
                                try
                                {
                                    // Parsed as base 16; for example, "2A3" gives 675.
                                    long ERT0 = Convert.ToInt64 (CenMELROVAN, 16);
                                    Handle HDL = new Handle(ERT0);
                                    // Invalid hex text, or an unknown or erased handle, throws here
                                    // or in GetObject below. The empty catch then leaves
                                    // POLBDY_ORI null.
                                    BDID = col.GetObjectId(false, HDL, 0);
                                    Polyline dcline0 = tr.GetObject(BDID, OpenMode.ForWrite) as Polyline;
                                    if (dcline0 != null)
                                    {
                                        List<Coordinate> LLC = new List<Coordinate>();
                                        int TOT0 = dcline0.NumberOfVertices;
                                        for (int xv0 = 0; xv0 < TOT0; xv0++)
                                        {
                                            LLC.Add(new Coordinate(dcline0.GetPoint2dAt(xv0).X, dcline0.GetPoint2dAt(xv0).Y));
                                        }

                                        // Closes the ring by appending the first vertex when the
                                        // ends are more than 0.01 apart. For example, vertices
                                        // (0,0),(10,0),(10,10) become four coordinates ending at
                                        // (0,0).
                                        if (LLC.First().Distance(LLC.Last()) > 0.01) { LLC.Add(LLC[0]); }
                                        if (LLC.Count > 2)
                                        {
                                            POLBDY_ORI = new Polygon(new LinearRing(LLC.ToArray()));

                                        }
                                    }
                                    if (POLBDY_ORI != null)
                                    {

                                        // Buffer(0) rebuilds the polygon into valid topology
                                        // before the areas in LLCOVERED are subtracted. If a
                                        // subtraction throws, it is skipped and the region stays
                                        // as before that step.
                                        POLBDY_REG = POLBDY_ORI.Buffer(0);

                                        foreach (List<Coordinate> LC in LLCOVERED)
                                        {
                                            Polygon poltp = new Polygon(new LinearRing(LC.ToArray()));
                                            try
                                            {
                                                POLBDY_REG = POLBDY_REG.Difference(poltp.Buffer(0));
                                            }
                                            catch { }
                                        }
                                    }



                                }
                                catch{}


                            }
                            // Runs before Commit so the controls reflect the BDID just resolved.
                            // TemaDeclividade and PreencheStats run only after the commit
                            // succeeds.
                            LigaDesligaControlesBnd();
                            tr.Commit();
                            TemaDeclividade();
                            PreencheStats();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // Only AutoCAD runtime exceptions abort the transaction here.
                            tr.Abort();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Selecting a list item restores its scenario at once; an empty selection does nothing.
        /// </summary>
        private void lvCena_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(lvCena.SelectedItems.Count > 0)
            RestauraCenario("AGK-" + lvCena.SelectedItems[0].SubItems[0].Text);
        }
        /// <summary>
        /// Uses the upper-cased item text to build the layer name.
        /// </summary>
        private void lvCena_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvCena.SelectedItems.Count > 0)
                RestauraCenario("AGK-" + (lvCena.SelectedItems[0].SubItems[0].Text.ToUpper()));
        }
        private void btnRenCen_Click(object sender, EventArgs e)
        {
        }
        private void lvCena_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            
        }
        /// <summary>
        /// With no boundary (BDID null), the groups and scenario or file buttons are disabled. With
        /// a boundary, nrLat and nrLong follow their checkboxes; without one, those two keep their
        /// current state.
        /// </summary>
        public void LigaDesligaControlesBnd()
        {
            bool ST = true;
            if(BDID == ObjectId.Null)
            {
                ST = false;
            }
            grpDeclividade.Enabled = ST;
            grpParalelas.Enabled = ST;
            grpCurvas.Enabled = ST;
            btnGravaCen.Enabled = ST;
            btnApagaCen.Enabled = ST;
            btnAtuCen.Enabled = ST;
            btnSalvar.Enabled = ST;
            btnCarregar.Enabled = ST;
            btnPadrao.Enabled = ST;
            if(ST)
            {
                nrLat.Enabled = chkLat.Checked;
                nrLong.Enabled = chkLong.Checked;
            }
           
        }
        /// <summary>
        /// Renames scenario layer "AGK-old" to "AGK-new" from the list item's new label. Renaming
        /// "A" to "B" renames layer "AGK-A" to "AGK-B".
        /// </summary>
        private void lvCena_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            bool STATUS = false;
            // A null label means the user left the edit without changing the text, so the edit is
            // cancelled silently.
            if (e.Label !=null)
            {
                string LAY = "AGK-" + lvCena.SelectedItems[0].SubItems[0].Text;
                string LAYN = "AGK-" + e.Label;
                 // Keeping the same name cancels the edit without a message.
                 if(LAY == LAYN)
                {
                    e.CancelEdit = true;
                    return;
                }

                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Database col = doc.Database;
                Editor ed = doc.Editor;
                using (doc.LockDocument())
                {
                    using (Transaction tr = col.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            LayerTable lyt = tr.GetObject(col.LayerTableId, OpenMode.ForRead) as LayerTable;
                            // The rename happens only when the old layer exists and the new name
                            // is unused. If setting Name throws, for example on characters not
                            // allowed in layer names, the catch sets STATUS false.
                            if (lyt.Has(LAY) && !lyt.Has(LAYN))
                            {
                                ((LayerTableRecord)tr.GetObject(lyt[LAY], OpenMode.ForWrite)).Name = LAYN;
                                STATUS = true;
                            }

                            
                            tr.Commit();
                        }
                        catch (Exception ex)
                        {
                            STATUS = false;
                            tr.Abort();
                        }
                    }
                }
            }
            else
            {
                e.CancelEdit = true;
                return;
            }

            // Any failed rename cancels the edit, so the list keeps the old text, and warns the
            // user.
            if (!STATUS)
            {

                e.CancelEdit = true;
                MessageBox.Show("Nome Inválido!");
            }
        }
        /// <summary>
        /// Asks for confirmation, deletes the selected scenario and rebuilds the list. The controls
        /// are refreshed even when nothing was deleted.
        /// </summary>
        private void btnApagaCen_Click(object sender, EventArgs e)
        {
            if(lvCena.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Realmente deseja excluir o cenário abaixo?\n" + lvCena.SelectedItems[0].SubItems[0].Text, "Excluir Cenário?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {

                    ExcluiCenario("AGK-" + lvCena.SelectedItems[0].SubItems[0].Text);
                    MontaLvCenarios();
                }
            }
            LigaDesligaControlesBnd();
        }
        /// <summary>
        /// Deletes a scenario. It erases every entity that SelectAll finds on LAYER, then the layer
        /// record itself, all in one transaction.
        /// </summary>
        public  void ExcluiCenario(String LAYER)
        {
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                Database col = doc.Database;
                // Congelar_Layer is called with false before the selection and with true right
                // after it, so SelectAll runs between the two calls.
                Congelar_Layer(LAYER, false);
                TypedValue[] tvl = new TypedValue[1];
                tvl.SetValue(new TypedValue((int)DxfCode.LayerName, LAYER), 0);

                SelectionFilter flt = new SelectionFilter(tvl);

                PromptSelectionResult res = ed.SelectAll(flt);
                Congelar_Layer(LAYER, true);


                Transaction tr = col.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        
                        if (res.Status == PromptStatus.OK)
                        {
                            SelectionSet SSOLDS = res.Value;
                            for (int x = 0; x < SSOLDS.Count; x++)
                            {
                                ObjectId BlockId = SSOLDS.GetObjectIds()[x];


                                Entity dcline1 = tr.GetObject(BlockId, OpenMode.ForWrite) as Entity;
                                if (dcline1 != null)
                                {
                                   
                                    dcline1.Erase();
                                }
                            }
                        }
                        // The entities are erased earlier in this same transaction, before the
                        // layer record is erased.
                        LayerTable lyt = tr.GetObject(col.LayerTableId, OpenMode.ForWrite) as LayerTable;
                        if (lyt.Has(LAYER))
                        {
                            ((LayerTableRecord)tr.GetObject(lyt[LAYER], OpenMode.ForWrite)).Erase();
                        }
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        tr.Abort();
                    }

                }
            }
        }
         /// <summary>
         /// Closes this form, runs the boundary pick, then opens a new modeless SIMULN instance
         /// rather than reopening this one.
         /// </summary>
         private void btnSelBnd_Click(object sender, EventArgs e)
        {
            this.Close();
            SelecionaLimiteTalhao();
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new SIMULN());
        }

        /// <summary>
        /// Saves the current state over the selected scenario after confirmation, then refreshes
        /// the controls. With no selection it only warns.
        /// </summary>
        private void btnAtuCen_Click(object sender, EventArgs e)
        {

            if (lvCena.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Atualizar o cenário abaixo?\n" + lvCena.SelectedItems[0].SubItems[0].Text, "Atualizar Cenário?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    SalvarCenarioAtual(true);
                    LigaDesligaControlesBnd();
                }
            }
            else
            {
                MessageBox.Show("É preciso selecionar o cenário que deseja atualizar.", "Selecionar Cenário", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Clears with the sixth flag false, unlike the exit handler, then starts new id lists. The
        /// entities held in IDSOFFS and IDSTEMA are no longer tracked by this form.
        /// </summary>
        private void btnFixar_Click(object sender, EventArgs e)
        {
            ApagaAntigas(true, true, true, true, true, false, true);
            IDSOFFS = new List<ObjectId>();
            IDSTEMA = new List<ObjectId>();
        }

        /// <summary>
        /// Clears the operation, calls ApagaAntigas with every flag set, closes with Cancel and
        /// returns focus to the drawing view.
        /// </summary>
        private void btnSair2_Click(object sender, EventArgs e)
        {
            OPERACAO = "";
            ApagaAntigas(true, true, true, true, true,true, true);
            this.DialogResult = DialogResult.Cancel;
            this.Close();
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
        }

        /// <summary>
        /// Sets the "TERRACOS" operation and calls ReconheceCovereds before ProcessaCurvas.
        /// PROCESSANDOEVENTO is reset after processing.
        /// </summary>
        private void button1_Click_2(object sender, EventArgs e)
        {
            OPERACAO = "TERRACOS";
            ReconheceCovereds();
            ProcessaCurvas(false, false, false,0,false, true);
            PROCESSANDOEVENTO = false;
        }

        /// <summary>
        /// Mirrors the checkbox into DONTCUTEXT for later processing.
        /// </summary>
        private void chkNoCutExt_CheckedChanged(object sender, EventArgs e)
        {
            DONTCUTEXT = chkNoCutExt.Checked;
        }

        /// <summary>
        /// Disposes the designer components only on explicit disposal, then defers to Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion


}
