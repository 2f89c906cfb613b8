/*
 * Splits user-selected lightweight polylines into shorter polylines and copies their extended data
 * onto the pieces. It also zooms the view to every tagged polyline or point whose group string
 * matches a value, and handles events for the form's controls. Those events store option values
 * through AGENGINE.AGE_SETKEY, build legend rows from lvGrupos, and filter lvGrupos rows. The
 * filter state is shared: filtra_lv rebuilds IDXFILTROS and resets IDXPOS, and btnNext_Click then
 * steps IDXPOS through those matches. Both can call ZoomTo with the selected row index.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AGE;
using AGK_Translation_Loader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MELROVAN;

namespace MELROVAN
{
    public partial class CLASS : Form
    {
        #region Outros
        /// <summary>
        /// Command "dvpdnt": each selected polyline becomes consecutive polylines of at most NRVERT
        /// points, where neighbouring pieces share an end point. Each piece keeps the source layer
        /// and its AGKEXPORT/AGKDATA strings, and the source is then erased. All of this runs in
        /// one transaction, so an exception on any polyline aborts the changes made through it.
        /// </summary>
        [CommandMethod("dvpdnt")]
        public static void dividir_nro_vertices()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;
            // Only LWPOLYLINE entities can be picked, so the cast to Polyline below is expected to
            // succeed.
            TypedValue[] AARG = new TypedValue[]
            {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE")
            };
            SelectionFilter FLTR = new SelectionFilter(AARG);
            PromptSelectionResult SSETPROMPT = ed.GetSelection(FLTR);
            // If the prompt is cancelled or nothing is picked, the command does nothing.
            if (SSETPROMPT.Status == PromptStatus.OK)
            {
                // The piece size comes from the LISP variable NRVERT, which must hold an integer
                // before the command runs. With NRVERT set to 0, the first pass of the split loop
                // calls Last() on an empty list and throws; the catch then aborts the whole
                // transaction.
                int NRVERT = Convert.ToInt32(doc.GetLispSymbol("NRVERT").ToString());

                SelectionSet ss = SSETPROMPT.Value;

                // Start a transaction
                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    try
                    {
                        for (int i = 0; i < ss.Count; i++)
                        {
                            ObjectId acPolyId = ss.GetObjectIds()[i];
                            // The polyline is opened for write because it is erased once its
                            // pieces exist.
                            Polyline acPoly = acTrans.GetObject(acPolyId, OpenMode.ForWrite) as Polyline;
                            List<Point2d> LPTSPAI = new List<Point2d>();
                            if (acPoly != null)
                            {
                                string LAYER = acPoly.Layer;
                                for (int v = 0; v < acPoly.NumberOfVertices; v++)
                                {
                                    // Only X and Y are copied. The pieces are created with zero
                                    // bulge, so arc segments of the source become straight
                                    // segments.
                                    LPTSPAI.Add(new Point2d(acPoly.GetPoint2dAt(v).X, acPoly.GetPoint2dAt(v).Y));
                                }
                                //insert closure point for cut
                                if (acPoly.Closed) { LPTSPAI.Add(LPTSPAI[0]); }

                                // Holds the last string (code 1000) found in the AGKEXPORT xdata.
                                // An empty string means no such value and no AGKEXPORT xdata is
                                // written on the pieces.
                                string EXMfc = ""; //export module
                                AddRegAppTableRecord("AGKEXPORT");
                                ResultBuffer ESTR = acPoly.GetXDataForApplication("AGKEXPORT");
                                if (ESTR != null)
                                {
                                    var enumerator = ESTR.GetEnumerator();
                                    while (enumerator.MoveNext())
                                    {
                                        TypedValue typedValue = enumerator.Current;
                                        // 1000 is the extended-data code for an ASCII string. The
                                        // loop does not break, so when several strings are present
                                        // the last one wins.
                                        if (typedValue.TypeCode == 1000)
                                        {
                                            EXMfc = typedValue.Value.ToString();
                                        }
                                    }
                                    ESTR.Dispose();
                                }

                                // Same lookup for AGKDATA. The last string value is kept, and an
                                // empty result means none is written.
                                string LAYDAT = ""; //parcel atributtes
                                AddRegAppTableRecord("AGKDATA");
                                ESTR = acPoly.GetXDataForApplication("AGKDATA");
                                if (ESTR != null)
                                {
                                    var enumerator = ESTR.GetEnumerator();
                                    while (enumerator.MoveNext())
                                    {
                                        TypedValue typedValue = enumerator.Current;
                                        if (typedValue.TypeCode == 1000)
                                        {
                                            LAYDAT = typedValue.Value.ToString();
                                        }
                                    }
                                    ESTR.Dispose();
                                }

                                // Collects the point lists of the pieces, in the order they appear
                                // along the source.
                                List<List<Point2d>> LQUES = new List<List<Point2d>>();

                                List<Point2d> LPTS = new List<Point2d>();
                                // QPTS counts the points in the current piece. Example with NRVERT
                                // = 3 and points P0..P5: the pieces are [P0,P1,P2], [P2,P3,P4] and
                                // [P4,P5]. At each split the last point is carried over, so QPTS
                                // restarts at 2 (the carried point plus the current one).
                                int QPTS = 0;
                                for (int v = 0; v < LPTSPAI.Count; v++)
                                {
                                    if (QPTS == NRVERT)
                                    {
                                        QPTS = 2;
                                        LQUES.Add(LPTS);
                                        LPTS = new List<Point2d>() { LPTS.Last() };
                                        LPTS.Add(LPTSPAI[v]);
                                    }
                                    else
                                    {
                                        LPTS.Add(LPTSPAI[v]);
                                        QPTS++;
                                    }
                                }
                                // Adds the leftover piece. It is empty only when the source had no
                                // vertices, and in that case no piece is created.
                                if (LPTS.Count > 0)
                                {
                                    // A single point remains only when the source had just one
                                    // vertex. That point is doubled so the piece has the two
                                    // points CriaPolyXData needs.
                                    if (LPTS.Count == 1)
                                    {
                                        LPTS.Add(LPTSPAI.Last());
                                    }
                                    LQUES.Add(LPTS);
                                }

                                // A piece with fewer than two points makes CriaPolyXData return
                                // ObjectId.Null, and that piece is skipped.
                                foreach (List<Point2d> P in LQUES)
                                {
                                    ObjectId ID_PLINE = CriaPolyXData(P, LAYER);
                                    if (ID_PLINE != ObjectId.Null)
                                    {
                                        Polyline acPolyN = acTrans.GetObject(ID_PLINE, OpenMode.ForWrite) as Polyline;
                                        if (acPolyN != null)
                                        {
                                            // Assigning XData replaces only the data of the
                                            // application named in the buffer. Because of this,
                                            // the AGKEXPORT value set here and the AGKDATA value
                                            // set below both stay on the new polyline.
                                            if (EXMfc != "")
                                            {
                                                AddRegAppTableRecord("AGKEXPORT");
                                                ResultBuffer ESTRN = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                                                        new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, EXMfc));
                                                acPolyN.XData = ESTRN;
                                                ESTRN.Dispose();
                                            }
                                            if (LAYDAT != "")
                                            {
                                                AddRegAppTableRecord("AGKDATA");
                                                ResultBuffer ESTRN = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                        new TypedValue((Int32)DxfCode.ExtendedDataAsciiString, LAYDAT));
                                                acPolyN.XData = ESTRN;
                                                ESTRN.Dispose();
                                            }
                                        }
                                    }
                                }

                                // The source is erased even when no piece was created for it.
                                acPoly.Erase();
                            }
                        }

                        // Commit keeps the erasures and the xdata together. The bare catch aborts
                        // on any exception and shows no message.
                        acTrans.Commit();
                    }
                    catch { acTrans.Abort(); }
                }
            }
        }

        /// <summary>
        /// Adds an open polyline through Lpts to model space of the active document, on layer
        /// LAYER, in its own transaction. Every vertex has zero bulge and width. It returns the new
        /// ObjectId, or ObjectId.Null when fewer than two points are given or any exception occurs.
        /// The caller reopens the returned id to attach xdata.
        /// </summary>
        public static ObjectId CriaPolyXData(List<Point2d> Lpts, string LAYER)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = doc.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    // Start a transaction
                    using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                    {
                        // Open the Block table for read
                        BlockTable acBlkTbl;
                        // The block table is opened only to look up the model space record, which
                        // is opened for write so the entity can be appended.
                        acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;

                        // Open the Block table record Model space for write
                        BlockTableRecord acBlkTblRec;
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;

                        // The ObjectId is read inside the using block, after the commit, so the
                        // returned id is the one assigned when the entity was appended.
                        using (Polyline acPoly = new Polyline())
                        {
                            for (int a = 0; a < Lpts.Count; a++)
                                acPoly.AddVertexAt(a, Lpts[a], 0, 0, 0);

                            acPoly.Layer = LAYER;

                            // Add the new object to the transaction
                            // and commit it
                            acBlkTblRec.AppendEntity(acPoly);

                            acTrans.AddNewlyCreatedDBObject(acPoly, true);
                            acTrans.Commit();

                            return acPoly.ObjectId;
                        }
                    }
                }
                return ObjectId.Null;
            }
            catch { return ObjectId.Null; }
        }
        #endregion

        #region Eventos Controls
        private void cbTAL_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void cbFAZ_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        private void cbCLI_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        private void cbTAL_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void cbCLI_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaving each of the three combo boxes (client, farm, field) calls its add_ method:
        /// add_CLI here, add_FAZ and add_TAL below.
        /// </summary>
        private void cbCLI_Leave(object sender, EventArgs e)
        {
            add_CLI();
        }

        private void cbCLI_TextUpdate(object sender, EventArgs e)
        {

        }

        private void cbCLI_Validated(object sender, EventArgs e)
        {

        }

        private void cbFAZ_Leave(object sender, EventArgs e)
        {
            add_FAZ();
        }

        private void cbTAL_Leave(object sender, EventArgs e)
        {
            add_TAL();
        }

        private void cbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The wait cursor is shown and the form is disabled while ikla runs and
        /// monta_lv_classificacao rebuilds the list. Both run synchronously on the UI thread.
        /// </summary>
        private void btnReconhecer_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            ikla();
            monta_lv_classificacao();
            this.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Stores "1" or "0" under KLA_04 and enables the matching numeric box. btnClaDiv stays
        /// enabled while at least one of the three limit check boxes is checked. The next two
        /// handlers follow the same pattern with KLA_05 and KLA_06.
        /// </summary>
        private void chkLimQtd_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLimQtd.Checked)
            {
                AGENGINE.AGE_SETKEY("KLA_04", "1");
                nrLimQtd.Enabled = true;
            }
            else
            {
                AGENGINE.AGE_SETKEY("KLA_04", "0");
                nrLimQtd.Enabled = false;
            }

            if (chkLimQtd.Checked || chkLimTam.Checked || chkLimVer.Checked) { btnClaDiv.Enabled = true; }
            else { btnClaDiv.Enabled = false; }
        }

        private void chkLimTam_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLimTam.Checked)
            {
                AGENGINE.AGE_SETKEY("KLA_05", "1");
                nrLimTam.Enabled = true;
            }
            else
            {
                AGENGINE.AGE_SETKEY("KLA_05", "0");
                nrLimTam.Enabled = false;
            }

            if (chkLimQtd.Checked || chkLimTam.Checked || chkLimVer.Checked) { btnClaDiv.Enabled = true; }
            else { btnClaDiv.Enabled = false; }
        }

        private void chkLimVer_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLimVer.Checked)
            {
                AGENGINE.AGE_SETKEY("KLA_06", "1");
                nrLimVer.Enabled = true;
            }
            else
            {
                AGENGINE.AGE_SETKEY("KLA_06", "0");
                nrLimVer.Enabled = false;
            }

            if (chkLimQtd.Checked || chkLimTam.Checked || chkLimVer.Checked) { btnClaDiv.Enabled = true; }
            else { btnClaDiv.Enabled = false; }
        }

        /// <summary>
        /// The value is formatted with "0", so it is stored as a whole-number string under KLA_01.
        /// If storing throws, the box is reset to 2000. The next two handlers do the same with
        /// KLA_02 (reset to 1024) and KLA_03 (reset to 10000).
        /// </summary>
        private void nrLimQtd_ValueChanged(object sender, EventArgs e)
        {
            try { AGENGINE.AGE_SETKEY("KLA_01", nrLimQtd.Value.ToString("0")); }
            catch { nrLimQtd.Value = Convert.ToDecimal(2000); }
        }

        private void nrLimTam_ValueChanged(object sender, EventArgs e)
        {
            try { AGENGINE.AGE_SETKEY("KLA_02", nrLimTam.Value.ToString("0")); }
            catch { nrLimTam.Value = Convert.ToDecimal(1024); }
        }

        private void nrLimVer_ValueChanged(object sender, EventArgs e)
        {
            try { AGENGINE.AGE_SETKEY("KLA_03", nrLimVer.Value.ToString("0")); }
            catch { nrLimVer.Value = Convert.ToDecimal(10000); }
        }

        private void btnClaDiv_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passes the three limit flags and their numeric values, as doubles, to
        /// classify_subdivide.
        /// </summary>
        private void btnClaDiv_Click_1(object sender, EventArgs e)
        {
            classify_subdivide(chkLimQtd.Checked, Convert.ToDouble(nrLimQtd.Value), chkLimTam.Checked, Convert.ToDouble(nrLimTam.Value), chkLimVer.Checked, Convert.ToDouble(nrLimVer.Value));
        }
        private void cbGLE_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Finds every LWPOLYLINE or POINT carrying AGKGROUP xdata whose first string value,
        /// trimmed, equals GROUPNR exactly. The comparison is case-sensitive. It then zooms to the
        /// combined bounding box of those entities, and does nothing when none match.
        /// </summary>
        public static void ZoomTo(string GROUPNR)
        {
            // The document stays locked for the whole search and for the view change that follows.
            using (Autodesk.AutoCAD.ApplicationServices.DocumentLock doclock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                Database acCurDb = doc.Database;

                //Algorithm part
                AddRegAppTableRecord("AGKGROUP");
                // The <OR ... OR> pair lets either entity type match. The registered-application
                // entry after it is ANDed with that group, so only entities with AGKGROUP xdata
                // are returned.
                TypedValue[] AARG = new TypedValue[5]
                {
                new TypedValue((int)DxfCode.Operator,"<OR"),
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.Start, "POINT"),
                new TypedValue((int)DxfCode.Operator,"OR>"),
                new TypedValue((int)DxfCode.ExtendedDataRegAppName,"AGKGROUP"),
                };
                SelectionFilter FLTR = new SelectionFilter(AARG);
                PromptSelectionResult SSETPROMPT = ed.SelectAll(FLTR);
                if (SSETPROMPT.Status == PromptStatus.OK)
                {
                    // Starting from opposite extremes means the first matching entity sets all
                    // four bounds.
                    double MINX = Double.MaxValue; double MAXX = Double.MinValue;
                    double MINY = Double.MaxValue; double MAXY = Double.MinValue;
                    Boolean ini = false;

                    SelectionSet ss = SSETPROMPT.Value;

                    // Start a transaction
                    Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                    using (acTrans)
                    {
                        try
                        {
                            for (int i = 0; i < ss.Count; i++)
                            {
                                ObjectId EntId = ss.GetObjectIds()[i];
                                Entity ENT = acTrans.GetObject(EntId, OpenMode.ForWrite) as Entity;
                                if (ENT != null)
                                {
                                    string GRP = "";
                                    ResultBuffer ESTR = ENT.GetXDataForApplication("AGKGROUP");
                                    if (ESTR != null)
                                    {
                                        var enumerator = ESTR.GetEnumerator();
                                        while (enumerator.MoveNext())
                                        {
                                            TypedValue typedValue = enumerator.Current;
                                            if (typedValue.TypeCode == 1000)
                                            {
                                                // Only the first string value counts, unlike in
                                                // dividir_nro_vertices, which keeps the last.
                                                GRP = typedValue.Value.ToString().Trim(); break;
                                            }
                                        }
                                    }

                                    // Example: matching extents (0,0)-(10,5) and (20,-3)-(25,4)
                                    // give MIN (0,-3) and MAX (25,5).
                                    if (GRP == GROUPNR)
                                    {
                                        ini = true;
                                        Autodesk.AutoCAD.DatabaseServices.Extents3d CADEXTS = ENT.GeometricExtents;

                                        double RX = CADEXTS.MaxPoint.X;
                                        double MX = CADEXTS.MinPoint.X;
                                        double RY = CADEXTS.MaxPoint.Y;
                                        double MY = CADEXTS.MinPoint.Y;

                                        if (RX < MINX) { MINX = RX; }
                                        if (MX < MINX) { MINX = MX; }
                                        if (RY < MINY) { MINY = RY; }
                                        if (MY < MINY) { MINY = MY; }

                                        if (RX > MAXX) { MAXX = RX; }
                                        if (MX > MAXX) { MAXX = MX; }
                                        if (RY > MAXY) { MAXY = RY; }
                                        if (MY > MAXY) { MAXY = MY; }
                                    }
                                }
                            }
                            acTrans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            acTrans.Abort();
                        }
                    }

                    if (ini)
                    {
                        Zoom(new Autodesk.AutoCAD.Geometry.Point3d(MINX, MINY, 0), new Autodesk.AutoCAD.Geometry.Point3d(MAXX, MAXY, 0));
                    }
                }
            }
        }
        /// <summary>
        /// Sets the current view to the rectangle from min to max, ignoring Z. The variable named
        /// center holds the min corner; the real centre is the midpoint. Example: min (0,-3) and
        /// max (25,5) give centre (12.5,1), height 8 and width 25.
        /// </summary>
        private static void Zoom(Autodesk.AutoCAD.Geometry.Point3d min, Autodesk.AutoCAD.Geometry.Point3d max)
        {
            //zoom extents
            Point2d center = new Point2d(min.X, min.Y);
            Point2d maxSq = new Point2d(max.X, max.Y);
            ViewTableRecord currentView = new ViewTableRecord();
            currentView.CenterPoint = center + (maxSq - center) / 2.0;
            currentView.Height = maxSq.Y - center.Y;
            currentView.Width = maxSq.X - center.X;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.SetCurrentView(currentView);
        }
        #endregion

        #region Legend
        /// <summary>
        /// Builds one legend entry for each lvGrupos row whose column 6 is not blank. It then calls
        /// Inserir_Legenda_Tema with the translated title, and only when at least one entry exists.
        /// </summary>
        private void btnLeg_Click(object sender, EventArgs e)
        {
            TITULOLEG = I18n.TXT("@CLASS_string33");

            // Get markers.
            List<List<string>> MARKERS = new List<List<string>>();
            for (int i = 0; i < lvGrupos.Items.Count; i++)
            {
                if (lvGrupos.Items[i].SubItems[6].Text.ToString().Trim() != "")
                {
                    List<string> itenslegenda = new List<string>();

                    // First item is the row's first-cell background colour as decimal "R,G,B", for
                    // example "255,0,128".
                    itenslegenda.Add(lvGrupos.Items[i].SubItems[0].BackColor.R.ToString("0") + "," + lvGrupos.Items[i].SubItems[0].BackColor.G.ToString("0") + "," + lvGrupos.Items[i].SubItems[0].BackColor.B.ToString("0"));
                    // Second item joins columns 6, 7 and 8 with " | ". The three items added after
                    // it are columns 3, 4 and 5.
                    itenslegenda.Add(lvGrupos.Items[i].SubItems[6].Text.ToString() + " | " + lvGrupos.Items[i].SubItems[7].Text.ToString() + " | " + lvGrupos.Items[i].SubItems[8].Text.ToString());
                    itenslegenda.Add(lvGrupos.Items[i].SubItems[3].Text.ToString());
                    itenslegenda.Add(lvGrupos.Items[i].SubItems[4].Text.ToString());
                    itenslegenda.Add(lvGrupos.Items[i].SubItems[5].Text.ToString());

                    MARKERS.Add(itenslegenda);
                }
            }

            if (MARKERS.Count > 0) { Inserir_Legenda_Tema(MARKERS, TITULOLEG); }
        }
        #endregion

        #region Filter
        private void lvGrupos_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
        }

        /// <summary>
        /// Stores the widths of columns 0-8 under KLA_80..KLA_88, and the client, farm and field
        /// combo texts under KLA-CLI, KLA-FAZ and KLA-TAL. lvGrupos must have at least nine
        /// columns.
        /// </summary>
        private void GRAVA_LVW()
        {
            AGENGINE.AGE_SETKEY("KLA_80", lvGrupos.Columns[0].Width.ToString());
            AGENGINE.AGE_SETKEY("KLA_81", lvGrupos.Columns[1].Width.ToString());
            AGENGINE.AGE_SETKEY("KLA_82", lvGrupos.Columns[2].Width.ToString());
            AGENGINE.AGE_SETKEY("KLA_83", lvGrupos.Columns[3].Width.ToString());
            AGENGINE.AGE_SETKEY("KLA_84", lvGrupos.Columns[4].Width.ToString());
            AGENGINE.AGE_SETKEY("KLA_85", lvGrupos.Columns[5].Width.ToString());
            AGENGINE.AGE_SETKEY("KLA_86", lvGrupos.Columns[6].Width.ToString());
            AGENGINE.AGE_SETKEY("KLA_87", lvGrupos.Columns[7].Width.ToString());
            AGENGINE.AGE_SETKEY("KLA_88", lvGrupos.Columns[8].Width.ToString());

            AGENGINE.AGE_SETKEY("KLA-CLI", cbCLI.Text);
            AGENGINE.AGE_SETKEY("KLA-FAZ", cbFAZ.Text);
            AGENGINE.AGE_SETKEY("KLA-TAL", cbTAL.Text);
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            filtra_lv(txtFilter.Text, chkFilterCli.Checked, chkFilterFar.Checked, chkFilterFie.Checked);
        }

        /// <summary>
        /// Rebuilds IDXFILTROS with the indices of matching rows and resets IDXPOS to the first
        /// one. That row is selected and scrolled into view, and with chkZoom checked the drawing
        /// is zoomed to it. btnNext is enabled only when something matched.
        /// </summary>
        public void filtra_lv(string TXT, bool bCLI, bool bFAZ, bool bTAL)
        {
            IDXFILTROS = new List<int>();
            IDXPOS = 0;

            lvGrupos.SelectedItems.Clear();
            for (int i = 0; i < lvGrupos.Items.Count; i++)
            {
                Boolean FILTROK = false;
                string CLI = lvGrupos.Items[i].SubItems[6].Text.Trim().ToUpper();
                string FAZ = lvGrupos.Items[i].SubItems[7].Text.Trim().ToUpper();
                string TAL = lvGrupos.Items[i].SubItems[8].Text.Trim().ToUpper();

                // Blank filter text matches no row, so btnNext is disabled. Matching upper-cases
                // both sides, so "ab" finds "XABY". TXT itself is not trimmed before Contains.
                if (TXT.Trim() != "")
                {
                    // A row matches when any enabled column (6 client, 7 farm, 8 field) contains
                    // the text.
                    if (bCLI && CLI.Contains(TXT.ToUpper())) { FILTROK = true; }
                    if (bFAZ && FAZ.Contains(TXT.ToUpper())) { FILTROK = true; }
                    if (bTAL && TAL.Contains(TXT.ToUpper())) { FILTROK = true; }
                }

                if (FILTROK) { IDXFILTROS.Add(i); }
            }

            if (IDXFILTROS.Count > 0)
            {
                btnNext.Enabled = true;

                lvGrupos.SelectedItems.Clear();
                lvGrupos.Items[IDXFILTROS[IDXPOS]].EnsureVisible();
                lvGrupos.Items[IDXFILTROS[IDXPOS]].Selected = true;

                // The row index itself, not any cell text, is passed to ZoomTo as the group value.
                if (chkZoom.Checked) { ZoomTo(IDXFILTROS[IDXPOS].ToString().Trim()); }
            }
            else { btnNext.Enabled = false; }
        }

        /// <summary>
        /// The filter text box is usable while at least one of the three column check boxes is
        /// checked, and each change re-runs the filter. Unchecking all three leaves the previous
        /// matches and selection in place. The two handlers below behave the same way.
        /// </summary>
        private void chkFilterCli_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFilterCli.Checked || chkFilterFar.Checked || chkFilterFie.Checked)
            {
                txtFilter.Enabled = true;
                filtra_lv(txtFilter.Text, chkFilterCli.Checked, chkFilterFar.Checked, chkFilterFie.Checked);
            }
            else { txtFilter.Enabled = false; }
        }

        private void chkFilterFar_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFilterCli.Checked || chkFilterFar.Checked || chkFilterFie.Checked)
            {
                txtFilter.Enabled = true;
                filtra_lv(txtFilter.Text, chkFilterCli.Checked, chkFilterFar.Checked, chkFilterFie.Checked);
            }
            else { txtFilter.Enabled = false; }
        }

        private void chkFilterFie_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFilterCli.Checked || chkFilterFar.Checked || chkFilterFie.Checked)
            {
                txtFilter.Enabled = true;
                filtra_lv(txtFilter.Text, chkFilterCli.Checked, chkFilterFar.Checked, chkFilterFie.Checked);
            }
            else { txtFilter.Enabled = false; }
        }
        #endregion

        #region Region Outros
        /// <summary>
        /// Rebuilds the classification list whenever this option changes.
        /// </summary>
        private void chkIGlebas_CheckedChanged(object sender, EventArgs e)
        {
            monta_lv_classificacao();
        }

        /// <summary>
        /// Moves to the next filtered row and wraps around: with three matches, IDXPOS goes 0, 1,
        /// 2, 0. The handler relies on IDXFILTROS having been built by filtra_lv.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            lvGrupos.SelectedItems.Clear();

            if (IDXPOS + 1 < IDXFILTROS.Count) { IDXPOS++; }
            else { IDXPOS = 0; }

            if (IDXFILTROS.Count > 0)
            {
                lvGrupos.Items[IDXFILTROS[IDXPOS]].EnsureVisible();
                lvGrupos.Items[IDXFILTROS[IDXPOS]].Selected = true;
                // Focus returns to the list after the row is selected.
                lvGrupos.Focus();

                if (chkZoom.Checked) { ZoomTo(IDXFILTROS[IDXPOS].ToString().Trim()); }
            }
        }
        #endregion

        /// <summary>
        /// Standard form disposal: the designer's components container is disposed only when called
        /// with disposing true, and the base form is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
