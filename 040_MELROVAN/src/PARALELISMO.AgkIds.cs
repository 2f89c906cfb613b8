/*
 * Adds AutoCAD commands that copy parcel identifiers from Map object data into extended data on
 * polylines, then select, label, tabulate and rename shapes using those values. GID reads the
 * AGKID object data field through GetAGKId, splits it on '#', and writes the pieces as AGKEXPORT
 * and AGKDATA extended data, turning plain lines into polylines first. The other commands read
 * those '#'-separated strings back: k711100 selects polylines whose first three fields match LISP
 * variables, LNOM places a text at each polyline's midpoint, k09549 copies three fields into the
 * AGKOPSCNTR object data table, and k961677 renames them. Each command runs its edits in one
 * transaction that is committed at the end or aborted on error. The reading commands act only on
 * polylines that already carry this extended data, such as GID produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Windows;
using System.Security.Cryptography;
using System.Security.Principal;
using ManagedMapApi;
using Autodesk.Gis.Map.Utilities;
using Autodesk.Gis.Map.ObjectData;


namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {

        /// <summary>
        /// Command GID: asks for lines and polylines and, for each one that has an AGKID object
        /// data value, writes that value's parts as AGKEXPORT and AGKDATA extended data.
        /// </summary>
        [CommandMethod("GID")]
        public static void AGKIDList() {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            Autodesk.Gis.Map.ObjectData.Tables map_tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;

            // Only lines and lightweight polylines pass this filter, so the loop below needs to
            // handle just those two types: a Line is converted, anything else is cast straight to
            // Polyline.
            TypedValue[] filterlist = new TypedValue[4] {
                new TypedValue((int)DxfCode.Operator, "<or"),
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.Start, "LINE"),
                new TypedValue((int)DxfCode.Operator, "or>")
            };
            SelectionFilter filter = new SelectionFilter(filterlist);
            PromptSelectionResult selRes = ed.GetSelection(filter);
            if (selRes.Status != PromptStatus.OK) { return; }
            SelectionSet sSet = selRes.Value;

            using (Transaction tr = db.TransactionManager.StartTransaction()) {
                try {
                    // Both application names are registered before any XData is written, because
                    // AutoCAD rejects extended data whose application name is missing from the
                    // RegApp table.
                    RegAppTable rat = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead, false);
                    if (!rat.Has("AGKEXPORT")) {
                        rat.UpgradeOpen();
                        RegAppTableRecord ratr = new RegAppTableRecord();
                        ratr.Name = "AGKEXPORT";
                        rat.Add(ratr);
                        tr.AddNewlyCreatedDBObject(ratr, true);
                    }
                    if (!rat.Has("AGKDATA")) {
                        rat.UpgradeOpen();
                        RegAppTableRecord ratr = new RegAppTableRecord();
                        ratr.Name = "AGKDATA";
                        rat.Add(ratr);
                        tr.AddNewlyCreatedDBObject(ratr, true);
                    }
                    for (int i = 0; i < sSet.Count; i++) {
                        ObjectId oid = sSet[i].ObjectId;
                        // An empty result means the entity has no object data record or no AGKID
                        // field; such entities are left untouched.
                        String agk = GetAGKId(map_tables, oid);
                        if (agk != "") {
                            DBObject obj = tr.GetObject(oid, OpenMode.ForWrite);
                            // The runtime type name is compared exactly, so only a plain Line
                            // takes the conversion path.
                            if (obj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Line") {
                                Line line = (Line)obj;
                                Point3d pt1 = line.StartPoint;
                                Point3d pt2 = line.EndPoint;
                                // Only X and Y are kept, so the new polyline loses any elevation
                                // or Z difference the line had.
                                Point2dCollection pts = new Point2dCollection();
                                pts.Add(new Point2d(pt1.X, pt1.Y));
                                pts.Add(new Point2d(pt2.X, pt2.Y));
                                // The replacement polyline keeps the line's layer; the line is
                                // erased and obj is switched to the new polyline, so the XData
                                // below lands on it.
                                oid = CriaPlineLayer(pts, line.Layer, false, LineWeight.LineWeight000);
                                obj.Erase();
                                obj = tr.GetObject(oid, OpenMode.ForWrite);
                            }
                            Polyline pline = (Polyline)obj;
                            // Example: "C1#F2#T3#S1#BIN#NAME#P" splits into 7 parts; AGKEXPORT
                            // gets "C1#F2#T3#S1#BIN" and, since part 5 is BIN and part 7 is P,
                            // AGKDATA gets "0.00000#S#-501#NAME".
                            string[] agique = agk.Split('#');
                            // The first five parts are joined back in order, so the AGKID value
                            // needs at least five parts, and six for the AGKDATA string built
                            // below; with fewer, indexing throws and the catch aborts the whole
                            // transaction.
                            ResultBuffer resBuf1 = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, agique[0] + "#" + agique[1] + "#" + agique[2] + "#" + agique[3] + "#" + agique[4]));
                            // Assigning XData replaces only the groups of the applications named
                            // in the buffer, so setting AGKDATA below leaves this AGKEXPORT group
                            // in place.
                            pline.XData = resBuf1;
                            resBuf1.Dispose();
                            // The fifth part picks one of three AGKDATA prefixes; every branch
                            // appends the sixth part, and only the BIN branch reads a seventh part
                            // to choose between the S and N variants.
                            if (agique[4] == "BIN") {
                                if (agique[6] == "P") {
                                    resBuf1 = new ResultBuffer(
                                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                    new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0.00000#S#-501#" + agique[5]));
                                } else {
                                    resBuf1 = new ResultBuffer(
                                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                    new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0.00000#N#-501#" + agique[5]));
                                }
                            }
                            else if (agique[4] == "BEX") {
                                resBuf1 = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0.0000#S#0#" + agique[5]));
                            }
                            else {
                                // Any type other than BIN or BEX gets this prefix, which has one
                                // field fewer before the appended name.
                                resBuf1 = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0.00000#1527#" + agique[5]));
                            }
                            pline.XData = resBuf1;
                            resBuf1.Dispose();
                        }
                    }
                    // Changes to all selected entities are committed together; nothing is saved
                    // unless the whole loop finishes.
                    tr.Commit();
                    return;
                }
                catch {
                    tr.Abort();
                    return;
                }
            }
        }
        /// <summary>
        /// Returns the AGKID field of the first object data record attached to the entity, or an
        /// empty string when there is no record, no such field, or any error.
        /// </summary>
        public static string GetAGKId(Tables tables, ObjectId id)
        {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            try {
                string ret_val = "";
                // The records collection is disposed by the using block, which also runs on the
                // early return below.
                using (Records recP = tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForWrite, false)) {
                    if (recP.Count == 0)
                    {
                        return ret_val;
                    }
                    // Only the first attached record is read; AGKID values in further records on
                    // the same entity are ignored.
                    Record record = recP[0];
                    Autodesk.Gis.Map.ObjectData.Table table = tables[record.TableName];
                    // Field names come from the record's table definition by position, so index i
                    // names the value record[i]; if several fields were named AGKID the last one
                    // would win.
                    for (int i = 0; i < record.Count; ++i) {
                        string fieldName = table.FieldDefinitions[i].Name;
                        MapValue mapValue = record[i];
                        if (fieldName == "AGKID")
                        {
                            ret_val = mapValue.StrValue;
                        }
                    }
                }
                return ret_val;
            }
            catch {
                return "";
            }
        }
        /// <summary>
        /// Command k711100: selects, across the whole drawing, the polylines whose AGKEXPORT
        /// client, farm and field parts match the LISP variables AGK_CLI, AGK_FAZ and AGK_TAL.
        /// </summary>
        [CommandMethod("k711100")]
        public static void Filtro_XD() {

            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // The LISP values are upper-cased here and the XData parts below, so matching ignores
            // case.
            string cliente_cod = doc.GetLispSymbol("AGK_CLI").ToString().ToUpper();
            string fazenda_cod = doc.GetLispSymbol("AGK_FAZ").ToString().ToUpper();
            string talhao_cod = doc.GetLispSymbol("AGK_TAL").ToString().ToUpper();

            SelectionFilter filter = new SelectionFilter(new TypedValue[] {
                    new TypedValue((int)DxfCode.Operator, "<AND"),
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                    new TypedValue((int)DxfCode.Operator, "AND>")
            });
            // SelectAll searches the whole drawing without prompting, keeping only lightweight
            // polylines that carry AGKEXPORT data.
            PromptSelectionResult selRes = ed.SelectAll(filter);
            if (selRes.Status != PromptStatus.OK)
                return;
            SelectionSet sSet = selRes.Value;

            Editor ed2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            List<ObjectId> seleciona = new List<ObjectId>();
            // The wait cursor is reset after the transaction block, including when an AutoCAD
            // exception has been caught.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            using (Transaction tr = db.TransactionManager.StartTransaction()) {
                try {
                    for (int i = 0; i < sSet.Count; i++) {
                        ObjectId oid = sSet[i].ObjectId;
                        ResultBuffer rb = (tr.GetObject(oid, OpenMode.ForWrite) as Polyline).GetXDataForApplication("AGKEXPORT");
                        if (rb != null) {
                            foreach (TypedValue tvs in rb.AsArray()) {
                                if (tvs.TypeCode == 1000) {
                                    // Example: XData "c1#f2#t3#s1#bin" becomes
                                    // ["C1","F2","T3","S1","BIN"]; with AGK_CLI "c1" and the other
                                    // two variables empty, this polyline is selected.
                                    string[] F = tvs.Value.ToString().ToUpper().Split('#');
                                    // An empty LISP value acts as a wildcard for its level; a
                                    // polyline is added once per matching string value in its
                                    // AGKEXPORT data.
                                    if (F[0] == cliente_cod || cliente_cod == "") { if (F[1] == fazenda_cod || fazenda_cod == "") { if (F[2] == talhao_cod || talhao_cod == "") { seleciona.Add(oid); } } }
                                }
                            }
                        }
                    }
                    // The matches become the pickfirst selection, so the next command the user
                    // runs acts on them.
                    ed.SetImpliedSelection(seleciona.ToArray());
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception err) {
                    System.Windows.Forms.MessageBox.Show(err.Message.ToString());
                    tr.Abort();
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Command LNOM: places a centred text, rotated along the polyline, at the midpoint of each
        /// selected polyline with AGKDATA, showing the last '#' part of that data.
        /// </summary>
        [CommandMethod("LNOM")]
        public static void Label_Nome_AGKDATA() {

            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            SelectionFilter filter = new SelectionFilter(new TypedValue[] {
                    new TypedValue((int)DxfCode.Operator, "<AND"),
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                    new TypedValue((int)DxfCode.Operator, "AND>")
            });
            // Ask the user to select entities
            PromptSelectionResult selRes = ed.GetSelection(filter);
            if (selRes.Status != PromptStatus.OK)
                return;
            SelectionSet sSet = selRes.Value;

            Editor ed2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            PromptDistanceOptions pr = new PromptDistanceOptions("\nAltura do Texto: ");
            pr.AllowNegative = false;
            pr.AllowNone = false;
            pr.AllowZero = false;
            pr.AllowArbitraryInput = true;
            pr.DefaultValue = 0.5;

            // The prompt forbids zero and negative values; if the user cancels, the command ends
            // without labelling.
            PromptDoubleResult pdr = doc.Editor.GetDistance(pr);
            if (pdr.Status != PromptStatus.OK)
                return;
            // The accepted height is used unchanged for every label made in this run.
            double texto_h = pdr.Value;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            using (Transaction tr = db.TransactionManager.StartTransaction()) {
                try {
                    for (int i = 0; i < sSet.Count; i++) {
                        ObjectId oid = sSet[i].ObjectId;
                        Polyline pline = (Polyline)tr.GetObject(oid, OpenMode.ForRead);
                        ResultBuffer rb = pline.GetXDataForApplication("AGKDATA");
                        if (rb != null){
                            foreach (TypedValue tvs in rb.AsArray()) {
                                if (tvs.TypeCode == 1000){
                                    // Only the last '#' part is shown, e.g. "0.00000#S#-501#NAME"
                                    // labels as "NAME".
                                    string fieldValue = tvs.Value.ToString().ToUpper().Split('#').Last().ToUpper();
                                    // The midpoint and a point 0.0001 further along give the local
                                    // direction; Atan2 of rpt1 minus rpt2 points back toward the
                                    // start of the polyline.
                                    Point3d rpt1 = pline.GetPointAtDist(pline.Length / 2);
                                    Point3d rpt2 = pline.GetPointAtDist((pline.Length / 2) + 0.0001);
                                    double ang2 = Math.Atan2(rpt1.Y - rpt2.Y, rpt1.X - rpt2.X);
                                    // A negative cosine means the text would read leftward, so it
                                    // is turned by PI. Example: from (0,0) to (10,0),
                                    // Atan2(0,-0.0001) is PI with cosine -1, and adding PI gives
                                    // 2PI, which is horizontal and upright.
                                    if ((Math.Cos(ang2)) < 0) {
                                        ang2 = ang2 + Math.PI;
                                    }
                                    // Model space is opened for write on every label, so all
                                    // labels go to model space whatever space the polyline is in.
                                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                                    BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                                    DBText acText = new DBText();
                                    acText.SetDatabaseDefaults();
                                    acText.HorizontalMode = TextHorizontalMode.TextCenter;
                                    acText.VerticalMode = TextVerticalMode.TextVerticalMid;
                                    // With centre and middle alignment AutoCAD places the text by
                                    // its alignment point, so the text is centred on the midpoint.
                                    acText.AlignmentPoint = rpt1;
                                    acText.Position = rpt1;
                                    acText.Height = texto_h;
                                    acText.TextString = fieldValue;
                                    acText.Rotation = ang2;
                                    // The text must be added both to the block table record and to
                                    // the transaction, or it would not be saved on commit.
                                    btr.AppendEntity(acText);
                                    tr.AddNewlyCreatedDBObject(acText, true);
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception err) {
                    System.Windows.Forms.MessageBox.Show(err.Message.ToString());
                    tr.Abort();
                }
            }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Command k09549: for each selected polyline with AGKEXPORT data, stores its client, farm
        /// and field parts in the AGKOPSCNTR object data table through AddOrUpdOD.
        /// </summary>
        [CommandMethod("k09549")]
        public static void Shape_Operations_Center() { 
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Autodesk.Gis.Map.ObjectData.Tables map_tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;

            TypedValue[] filterlist = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
            SelectionFilter filter = new SelectionFilter(filterlist);

            PromptSelectionResult selRes = ed.GetSelection(filter);
            if (selRes.Status != PromptStatus.OK) { return; }
            SelectionSet sSet = selRes.Value;

            Editor ed2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            using (Transaction tr = db.TransactionManager.StartTransaction()) {
                try {
                    for (int i = 0; i < sSet.Count; i++) {
                        ObjectId oid = sSet[i].ObjectId;
                        ResultBuffer rb = (tr.GetObject(oid, OpenMode.ForWrite) as Polyline).GetXDataForApplication("AGKEXPORT");
                        if (rb != null) {
                            foreach (TypedValue tvs in rb.AsArray()) {
                                if (tvs.TypeCode == 1000) {
                                    string[] F = tvs.Value.ToString().Split('#');
                                    // Three parts are enough here because only the first three are
                                    // used.
                                    if (F.Count() >= 3) {
                                        string cli = System.Convert.ToString(F[0]);
                                        string faz = System.Convert.ToString(F[1]);
                                        string tal = System.Convert.ToString(F[2]);
                                        // The three fields are written one call at a time in the
                                        // same order for every polyline.
                                        AddOrUpdOD("AGKOPSCNTR", oid, "CLIENT_NAM", cli);
                                        AddOrUpdOD("AGKOPSCNTR", oid, "FARM_NAME", faz);
                                        AddOrUpdOD("AGKOPSCNTR", oid, "FIELD_NAME", tal);
                                    }
                                    else {
                                        // Shorter strings still get a row, with "---" in all three
                                        // fields, so every processed polyline ends up with values.
                                        AddOrUpdOD("AGKOPSCNTR", oid, "CLIENT_NAM", "---");
                                        AddOrUpdOD("AGKOPSCNTR", oid, "FARM_NAME", "---");
                                        AddOrUpdOD("AGKOPSCNTR", oid, "FIELD_NAME", "---");
                                    }
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception err) {
                    System.Windows.Forms.MessageBox.Show(err.Message.ToString());
                    tr.Abort();
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Command k961677: renames the client, farm and field parts of the AGKEXPORT data on
        /// selected polylines using pairs of LISP variables holding the old and new names.
        /// </summary>
        [CommandMethod("k961677")]
        public static void Reclassifica_CFT() {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Autodesk.Gis.Map.ObjectData.Tables map_tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;

            TypedValue[] filterlist = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
            SelectionFilter filter = new SelectionFilter(filterlist);

            PromptSelectionResult selRes = ed.GetSelection(filter);
            if (selRes.Status != PromptStatus.OK) { return; }
            SelectionSet sSet = selRes.Value;

            Editor ed2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            // All six values are upper-cased, so the stored names are matched without regard to
            // case and any replacement is written in upper case.
            string cli_ori = doc.GetLispSymbol("CLI_ORI").ToString().ToUpper();
            string cli_nov = doc.GetLispSymbol("CLI_NOV").ToString().ToUpper();
            string faz_ori = doc.GetLispSymbol("FAZ_ORI").ToString().ToUpper();
            string faz_nov = doc.GetLispSymbol("FAZ_NOV").ToString().ToUpper();
            string tal_ori = doc.GetLispSymbol("TAL_ORI").ToString().ToUpper();
            string tal_nov = doc.GetLispSymbol("TAL_NOV").ToString().ToUpper();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            using (Transaction tr = db.TransactionManager.StartTransaction()) {
                try {
                    // AGKEXPORT is registered if absent, although only polylines that already
                    // carry AGKEXPORT data are rewritten below.
                    RegAppTable rat = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead, false);
                    if (!rat.Has("AGKEXPORT")) {
                        rat.UpgradeOpen();
                        RegAppTableRecord ratr = new RegAppTableRecord();
                        ratr.Name = "AGKEXPORT";
                        rat.Add(ratr);
                        tr.AddNewlyCreatedDBObject(ratr, true);
                    }
                    for (int i = 0; i < sSet.Count; i++) {
                        ObjectId oid = sSet[i].ObjectId;
                        Polyline pline = (Polyline)tr.GetObject(oid, OpenMode.ForWrite);
                        ResultBuffer rb = pline.GetXDataForApplication("AGKEXPORT");
                        if (rb != null) {
                            foreach (TypedValue tvs in rb.AsArray()) {
                                if (tvs.TypeCode == 1000)
                                {
                                    string[] F = tvs.Value.ToString().Split('#');
                                    // Strings with fewer than five parts are left as they are.
                                    if (F.Count() >= 5)
                                    {
                                        string cli = System.Convert.ToString(F[0]);
                                        string faz = System.Convert.ToString(F[1]);
                                        string tal = System.Convert.ToString(F[2]);
                                        string saf = System.Convert.ToString(F[3]);
                                        string tip = System.Convert.ToString(F[4]);
                                        // This transaction is nested in tr, so its commit becomes
                                        // permanent only when tr commits; an abort of tr discards
                                        // it too.
                                        using (Transaction tr2 = doc.TransactionManager.StartTransaction()) {
                                            // Renaming is hierarchical. Example:
                                            // "ACME#NORTE#T1#S1#BIN" with CLI_ORI "ACME", CLI_NOV
                                            // "ACME2" and FAZ_ORI "SUL" becomes
                                            // "ACME2#NORTE#T1#S1#BIN"; the farm changes only when
                                            // the client matched, and the field only when both
                                            // matched.
                                            if (cli.ToUpper() == cli_ori) {
                                                cli = cli_nov;
                                                if (faz.ToUpper() == faz_ori) {
                                                    faz = faz_nov;
                                                    if (tal.ToUpper() == tal_ori) {
                                                        tal = tal_nov;
                                                    }
                                                }
                                            }
                                            // The string is rebuilt from the first five parts
                                            // only, so any parts after the fifth are dropped, and
                                            // the client is rewritten in upper case when it
                                            // matched.
                                            ResultBuffer rb2 = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, cli + "#" + faz + "#" + tal + "#" + saf + "#" + tip));
                                            pline.XData = rb2;
                                            rb2.Dispose();
                                            tr2.Commit();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // All renamed polylines are saved together; an AutoCAD exception on any one of
                    // them shows its message and leaves the drawing unchanged.
                    tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception err) {
                    System.Windows.Forms.MessageBox.Show(err.Message.ToString());
                    tr.Abort();
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        } 
    }
}
