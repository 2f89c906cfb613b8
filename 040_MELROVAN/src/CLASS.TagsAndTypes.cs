/*
 * Event handlers of the classification form that write classification tags into the extended data
 * of polylines and points in the active AutoCAD drawing. The group editor copies the CLI, FAZ, TAL
 * and GLE combo values onto the selected list rows. It also writes them into the '#'-separated
 * AGKEXPORT record of every polyline whose AGKGROUP value matches a selected row index, and may
 * rewrite that polyline's AGKDATA class. The type button picks a selection filter and an
 * AGKDATA-style pattern for each cbTipo index and passes them to classify_type, while the layer
 * button hands a colour, layer name and row index to classify_layer. Another handler hides the
 * form and loops over user picks, replacing the last field of each picked entity's AGKDATA string
 * with typed text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AGK_Translation_Loader;

namespace MELROVAN
{
    public partial class CLASS : System.Windows.Forms.Form
    {
        /// <summary>
        /// Applies the four combo values to every selected group, where an empty combo keeps the
        /// existing value. On the drawing side it relies on each polyline's AGKGROUP string holding
        /// the list index of its group.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (lvGrupos.SelectedItems.Count > 0)
            {
                // Row indices of the selected groups, later compared with the group number stored
                // in each polyline's AGKGROUP extended data.
                List<int> idxs = new List<int>();
                for (int i = 0; i < lvGrupos.SelectedItems.Count; i++)
                {
                    // Columns 6 to 9 hold CLI, FAZ, TAL and GLE in that order, matching the first
                    // four fields of the AGKEXPORT string written below. A blank or
                    // whitespace-only combo leaves its column untouched.
                    if (cbCLI.Text.Trim() != "") lvGrupos.SelectedItems[i].SubItems[6].Text = cbCLI.Text;
                    if (cbFAZ.Text.Trim() != "") lvGrupos.SelectedItems[i].SubItems[7].Text = cbFAZ.Text;
                    if (cbTAL.Text.Trim() != "") lvGrupos.SelectedItems[i].SubItems[8].Text = cbTAL.Text;
                    if (cbGLE.Text.Trim() != "") lvGrupos.SelectedItems[i].SubItems[9].Text = cbGLE.Text;

                    idxs.Add(lvGrupos.SelectedItems[i].Index);
                }

                // Writes to the drawing from a form event need a document lock, so the active
                // document stays locked for the whole update.
                using (DocumentLock doclock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                    var ed = doc.Editor;
                    var db = doc.Database;

                    // Selects every lightweight polyline in the drawing that carries AGKGROUP
                    // extended data; the two filter entries are combined with an implicit AND.
                    TypedValue[] flt = new TypedValue[2];
                    flt.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                    flt.SetValue(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"), 1);
                    PromptSelectionResult prSelRes;
                    SelectionFilter ssFltr = new SelectionFilter(flt);
                    prSelRes = ed.SelectAll(ssFltr);
                    // If nothing matches, the status is not OK and the handler ends without
                    // touching the drawing, although the list rows above have already been
                    // updated.
                    if (prSelRes.Status == PromptStatus.OK)
                    {
                        SelectionSet ss = prSelRes.Value;
                        Transaction acTrans = db.TransactionManager.StartTransaction();
                        using (acTrans)
                        {
                            try
                            {
                                LIDX = new List<int>();
                                LGRUPOS = new List<GRUPOS_CLA>();
                                for (int i = 0; i < ss.Count; i++)
                                {
                                    ObjectId acObjId = ss.GetObjectIds()[i];
                                    // Opened for write because its extended data may be replaced;
                                    // the filter already limits the set to LWPOLYLINE, so the null
                                    // check only guards the cast.
                                    Polyline pol = acTrans.GetObject(acObjId, OpenMode.ForWrite) as Polyline;
                                    if (pol != null)
                                    {
                                        // Stays -1 when no ASCII value in AGKGROUP names a
                                        // selected row, in which case the polyline is skipped.
                                        int G_ID = -1;
                                        AddRegAppTableRecord("AGKGROUP");
                                        ResultBuffer rb = pol.GetXDataForApplication("AGKGROUP");
                                        if (rb != null)
                                        {
                                            var rbArray = rb.GetEnumerator();
                                            while (rbArray.MoveNext())
                                            {
                                                TypedValue tv = (TypedValue)rbArray.Current;
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    // The ASCII value is parsed as an integer. A
                                                    // non-numeric value throws, which reaches the catch
                                                    // below and aborts the whole transaction. If several
                                                    // values match, the last one wins.
                                                    if (idxs.Contains(Convert.ToInt32(tv.Value)))
                                                    {
                                                        G_ID = Convert.ToInt32(tv.Value);
                                                    }
                                                }
                                            }
                                            rb.Dispose();
                                        }

                                        if (G_ID > -1)
                                        {
                                            // Starts from the trimmed combo values; any that are
                                            // left empty are filled from the polyline's existing
                                            // AGKEXPORT fields below.
                                            string new_cli = cbCLI.Text.Trim();
                                            string new_faz = cbFAZ.Text.Trim();
                                            string new_tal = cbTAL.Text.Trim();
                                            string new_gle = cbGLE.Text.Trim();
                                            string new_tip = "";
                                            rb = pol.GetXDataForApplication("AGKEXPORT");
                                            // A polyline without AGKEXPORT gets an empty buffer,
                                            // so the loop below runs zero times and the type stays
                                            // empty for the defaults further down.
                                            if (rb == null) rb = new ResultBuffer();
                                            var rbArray = rb.GetEnumerator();
                                            while (rbArray.MoveNext())
                                            {
                                                TypedValue tv = (TypedValue)rbArray.Current;
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    // The AGKEXPORT string is expected as
                                                    // CLI#FAZ#TAL#GLE#TYPE, and fewer than five fields
                                                    // make an index throw and abort the transaction.
                                                    // Example: an existing "A#B#C#D#ADA" with only cbFAZ
                                                    // set to "F2" gives new_cli "A", new_faz "F2",
                                                    // new_tal "C", new_gle "D" and new_tip "ADA".
                                                    string[] aux = tv.Value.ToString().Split(new char[] { '#' });

                                                    if (new_cli.Trim() == "") new_cli = aux[0];
                                                    if (new_faz.Trim() == "") new_faz = aux[1];
                                                    if (new_tal.Trim() == "") new_tal = aux[2];
                                                    if (new_gle.Trim() == "") new_gle = aux[3];
                                                    // The type is always taken from the existing record;
                                                    // the combos never change it.
                                                    new_tip = aux[4];
                                                }
                                            }
                                            rb.Dispose();
                                            string GTYPE = "";
                                            string GCLASS = "";
                                            // GTYPE keeps the last ASCII string of AGKDATA, and
                                            // GCLASS keeps its last '#' field, for example "CURVA"
                                            // from "0#0#CURVA". Both stay empty when the polyline
                                            // has no AGKDATA.
                                            rb = pol.GetXDataForApplication("AGKDATA");
                                            if (rb != null)
                                            {
                                                foreach (TypedValue tv in rb.AsArray())
                                                {
                                                    if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                    {
                                                        GTYPE = tv.Value.ToString();
                                                    }
                                                }
                                                if (GTYPE != "") GCLASS = GTYPE.Split(new char[] { '#' }).Last();
                                            }

                                            // Closed polylines default to type BEX and open ones
                                            // to ADA, but only when the existing record had no
                                            // type.
                                            if (pol.Closed)
                                            {
                                                if (new_tip.Trim() == "") new_tip = "BEX";
                                                AddRegAppTableRecord("AGKEXPORT");
                                                // Assigning XData with an AGKEXPORT header replaces
                                                // that application's data on the entity, so the old
                                                // record is overwritten with the merged five-field
                                                // string.
                                                using (ResultBuffer newxdata = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, new_cli + "#" + new_faz + "#" + new_tal + "#" + new_gle + "#" + new_tip)))
                                                {
                                                    pol.XData = newxdata;
                                                }

                                                // AGKDATA is rewritten only when a GLE value was
                                                // entered; its class is kept, or set to LIMITE
                                                // EXTERNO if none existed. Closed polylines get four
                                                // fields, such as "0#0#0#LIMITE EXTERNO", which
                                                // replaces the leading values of any earlier AGKDATA
                                                // string with zeros.
                                                if (cbGLE.Text.Trim() != "")
                                                {
                                                    if (GCLASS == "") GCLASS = "LIMITE EXTERNO";
                                                    AddRegAppTableRecord("AGKDATA");
                                                    using (ResultBuffer newxdata = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0#0#0#" + GCLASS)))
                                                    {
                                                        pol.XData = newxdata;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Same merge as the closed branch, with ADA as the
                                                // default type.
                                                if (new_tip.Trim() == "") new_tip = "ADA";
                                                AddRegAppTableRecord("AGKEXPORT");
                                                using (ResultBuffer newxdata = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, new_cli + "#" + new_faz + "#" + new_tal + "#" + new_gle + "#" + new_tip)))
                                                {
                                                    pol.XData = newxdata;
                                                }

                                                // Open polylines get a three-field AGKDATA string
                                                // such as "0#0#CURVA", again only when a GLE value
                                                // was entered.
                                                if (GCLASS == "") GCLASS = "CURVA";
                                                if (cbGLE.Text.Trim() != "")
                                                {
                                                    AddRegAppTableRecord("AGKDATA");
                                                    using (ResultBuffer newxdata = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0#0#" + GCLASS)))
                                                    {
                                                        pol.XData = newxdata;
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                                // The commit is reached only after every matching polyline has
                                // been processed. Any exception above shows its message and
                                // aborts, so no polyline keeps a partial change.
                                acTrans.Commit();
                            }
                            catch (System.Exception ex)
                            {
                                MessageBox.Show(ex.Message.ToString());
                                acTrans.Abort();
                            }
                        }
                    }
                }
            }
            else
            {
                // No group row is selected, so the localized warning is shown and nothing changes.
                MessageBox.Show(I18n.TXT("@CLASS_string28"), I18n.TXT("@CLASS_string29"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Remover_Classificacao();
        }

        /// <summary>
        /// Classifies a layer using the first selected group. Its row background colour becomes an
        /// AutoCAD colour, and that colour, the layer named in cbLayers and the row index go to
        /// classify_layer before monta_lv_classificacao runs. Any extra selected rows are ignored.
        /// </summary>
        private void btnLayers_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            if (lvGrupos.SelectedItems.Count > 0)
            {
                // The RGB components of the row's background colour are copied one to one, so the
                // list row and the colour passed on match.
                Autodesk.AutoCAD.Colors.Color color = Autodesk.AutoCAD.Colors.Color.FromRgb(lvGrupos.SelectedItems[0].BackColor.R, lvGrupos.SelectedItems[0].BackColor.G, lvGrupos.SelectedItems[0].BackColor.B);

                classify_layer(color, cbLayers.Text, lvGrupos.SelectedIndices[0]);

                monta_lv_classificacao();
            }
            else
            {
                MessageBox.Show(I18n.TXT("@CLASS_string28"), I18n.TXT("@CLASS_string29"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            Cursor = Cursors.Default;
        }

        private void pctdelCLI_Click(object sender, EventArgs e)
        {
            del_CLI();
        }

        private void pctdelFAZ_Click(object sender, EventArgs e)
        {
            del_FAZ();
        }

        private void pctdelTAL_Click(object sender, EventArgs e)
        {
            del_TAL();
        }

        /// <summary>
        /// Maps the type chosen in cbTipo to a selection filter, an AGKDATA-style pattern and a
        /// three-letter type code, and passes all three to classify_type. Any index outside 0 to 8,
        /// including -1 when nothing is chosen, falls through and does nothing.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            switch (cbTipo.SelectedIndex)
            {
                // Flags are point entities carrying AGKEXPORT data, with no polyline flag test.
                case 8: //FLAG
                    TypedValue[] flgTipo = new TypedValue[2];
                    flgTipo.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0);
                    flgTipo.SetValue(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), 1);
                    SelectionFilter classflg = new SelectionFilter(flgTipo);
                    classify_type("0#0#FLAG", "FLG", classflg);
                    break;
                case 1: //LINHA AB
                    // In DXF, group 70 (DxfCode.Int16) of a lightweight polyline holds its flags,
                    // where 1 means closed and 128 means linetype generation; 0 or 128 therefore
                    // means an open polyline with either linetype setting. Group 90
                    // (DxfCode.Int32) is the vertex count, so this case only matches open
                    // polylines with exactly two vertices.
                    TypedValue[] labTipo = new TypedValue[] {
                            new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 0),
                            new TypedValue((int)DxfCode.Int16, 128),
                            new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Int32, 2),
                            new TypedValue((int)DxfCode.Operator, "AND>")
                          };
                    SelectionFilter classlab = new SelectionFilter(labTipo);
                    classify_type("0#0#LINHA AB", "LAB", classlab);
                    break;
                case 0: //CURVA
                    // Same open-polyline test as LINHA AB but without the vertex count, so any
                    // open polyline with AGKEXPORT data matches.
                    TypedValue[] adaTipo = new TypedValue[] {
                            new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 0),
                            new TypedValue((int)DxfCode.Int16, 128),
                            new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Operator, "AND>")
                          };
                    SelectionFilter classada = new SelectionFilter(adaTipo);
                    classify_type("0#0#CURVA", "ADA", classada);
                    break;
                case 2: //CURVA AB
                    // This filter is identical to the CURVA filter; only the pattern and the type
                    // code CAB differ.
                    TypedValue[] cabTipo = new TypedValue[] {
                            new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 0),
                            new TypedValue((int)DxfCode.Int16, 128),
                            new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Operator, "AND>")
                          };
                    SelectionFilter classcab = new SelectionFilter(cabTipo);
                    classify_type("0#0#CURVA AB", "CAB", classcab);
                    break;
                // Flag values 1 or 129 select closed polylines, with or without linetype
                // generation. Cases 3 to 7 all use this same filter and differ only in the pattern
                // and code passed on.
                case 3: //VIA BLOCO EXTERNO
                    TypedValue[] bexTipo = new TypedValue[] {
                            new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 1),
                            new TypedValue((int)DxfCode.Int16, 129),
                            new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Operator, "AND>")
                          };
                    SelectionFilter classbex = new SelectionFilter(bexTipo);
                    // Closed classes use four-field patterns and open ones three, the same shapes
                    // the group editor writes into AGKDATA.
                    classify_type("0#0#0#LIMITE EXTERNO", "BEX", classbex);
                    break;
                case 4: //VIA BLOCO INTERNO
                    TypedValue[] binTipo = new TypedValue[] {
                            new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 1),
                            new TypedValue((int)DxfCode.Int16, 129),
                            new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Operator, "AND>")
                          };
                    SelectionFilter classbin = new SelectionFilter(binTipo);
                    // Cases 4 and 5 both pass the code BIN and differ only in the second pattern
                    // field: S here and N in the next case.
                    classify_type("0.0000#S#-501#LIMITE INTERNO", "BIN", classbin);
                    break;
                case 5: //VIA BLOCO NIVEL
                    TypedValue[] nivTipo = new TypedValue[] {
                            new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 1),
                            new TypedValue((int)DxfCode.Int16, 129),
                            new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Operator, "AND>")
                          };
                    SelectionFilter classniv = new SelectionFilter(nivTipo);
                    classify_type("0.0000#N#-501#LIMITE INTERNO", "BIN", classniv);
                    break;
                case 6: //CABECEIRA EXTERNA
                    TypedValue[] hbeTipo = new TypedValue[] {
                            new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 1),
                            new TypedValue((int)DxfCode.Int16, 129),
                            new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Operator, "AND>")
                          };
                    SelectionFilter classhbe = new SelectionFilter(hbeTipo);
                    classify_type("0#0#0#CABECEIRA EXTERNA", "HBE", classhbe);
                    break;
                case 7: //CABECEIRA INTERNA
                    TypedValue[] hbiTipo = new TypedValue[] {
                            new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                            new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 1),
                            new TypedValue((int)DxfCode.Int16, 129),
                            new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Operator, "AND>")
                          };
                    SelectionFilter classhbi = new SelectionFilter(hbiTipo);
                    classify_type("0#0#0#CABECEIRA INTERNA", "HBI", classhbi);
                    break;
            }
        }

        /// <summary>
        /// Hides the form and lets the user repeatedly pick points or polylines that carry AGKDATA,
        /// then replaces the last '#' field of each picked entity's AGKDATA string with typed text.
        /// The loop ends when a pick is cancelled or returns nothing, and then the form is shown
        /// again.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            // The lock is held for the whole interactive loop, so every transaction inside it runs
            // under the lock.
            using (DocumentLock doclock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                var ed = doc.Editor;
                var db = doc.Database;
                this.Hide();
                // Hiding the form and focusing the drawing view lets the selection prompts take
                // their input from the drawing window.
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                bool run = true;
                while (run)
                {
                    ed.WriteMessage(I18n.TXT("@CLASS_string30"));
                    // Matches LWPOLYLINE or POINT inside the OR block, and also requires AGKDATA
                    // extended data, because top-level entries combine with AND.
                    TypedValue[] tpLWP = new TypedValue[5];
                    tpLWP.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
                    tpLWP.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                    tpLWP.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
                    tpLWP.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
                    tpLWP.SetValue(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), 4);
                    PromptSelectionResult prSelRes;
                    SelectionFilter ssFltr = new SelectionFilter(tpLWP);
                    prSelRes = ed.GetSelection(ssFltr);
                    // Any status other than OK, such as a cancelled or empty pick, ends the loop.
                    if (prSelRes.Status == PromptStatus.OK)
                    {
                        SelectionSet ss = prSelRes.Value;
                        string TXT = "";
                        PromptStringOptions pStr = new PromptStringOptions(I18n.TXT("@CLASS_string31"));
                        // Spaces are allowed so that class names made of several words, such as
                        // LIMITE EXTERNO, can be typed.
                        pStr.AllowSpaces = true;
                        PromptResult pStrRes = ed.GetString(pStr);
                        if (pStrRes.Status == PromptStatus.OK) TXT = pStrRes.StringResult;
                        // An empty or cancelled text changes nothing, and the loop asks for a new
                        // selection.
                        if (TXT.Trim() != "")
                        {
                            Transaction acTrans = db.TransactionManager.StartTransaction();
                            using (acTrans)
                            {
                                try
                                {
                                    for (int i = 0; i < ss.Count; i++)
                                    {
                                        ObjectId acObjId = ss.GetObjectIds()[i];
                                        Entity ent = acTrans.GetObject(acObjId, OpenMode.ForWrite) as Entity;
                                        if (ent != null)
                                        {
                                            string new_val = "";
                                            AddRegAppTableRecord("AGKDATA");
                                            // The selection filter guarantees that each picked
                                            // entity has AGKDATA, so this buffer is present.
                                            ResultBuffer rbExtEntList = ent.GetXDataForApplication("AGKDATA");
                                            var rbArray = rbExtEntList.GetEnumerator();
                                            while (rbArray.MoveNext())
                                            {
                                                TypedValue tv = (TypedValue)rbArray.Current;
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    // Only the last field is replaced, and the other
                                                    // fields are kept in order. Example: "0#0#0#LIMITE
                                                    // EXTERNO" with the text "CABECEIRA" becomes
                                                    // "0#0#0#CABECEIRA", while a string without '#'
                                                    // becomes just the text.
                                                    string[] aux = tv.Value.ToString().Split(new char[] { '#' });
                                                    aux[aux.Count() - 1] = TXT;
                                                    foreach (string str in aux)
                                                    {
                                                        new_val += str + "#";
                                                    }
                                                    // Removes the trailing '#' added after the last
                                                    // field.
                                                    new_val = new_val.Substring(0, new_val.Length - 1);
                                                }
                                            }
                                            rbExtEntList.Dispose();

                                            using
                                            (ResultBuffer newxdata = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                 new TypedValue((int)DxfCode.ExtendedDataAsciiString, new_val)))
                                            {
                                                // Replaces the entity's AGKDATA with the rebuilt
                                                // string.
                                                ent.XData = newxdata;
                                            }
                                        }
                                    }
                                    // The confirmation appears before the commit, still inside the
                                    // try.
                                    MessageBox.Show(I18n.TXT("@CLASS_string32"));
                                    acTrans.Commit();
                                }
                                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                                {
                                    // Only AutoCAD runtime exceptions are caught here; the message
                                    // is shown and the changes for the whole selection are rolled
                                    // back.
                                    MessageBox.Show(ex.Message.ToString());
                                    acTrans.Abort();
                                }
                            }
                        }
                    }
                    else
                    {
                        run = false;
                    }
                }
                // The form is shown again only after the selection loop ends.
                this.Show();
            }
        }
    }
}
