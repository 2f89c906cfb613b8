using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    /// <summary>Commands the classification host test loads: a user's steps in MELROVAN's classification window (CLASS), and a print of
    /// each entity's tags (XData strings) and Object Data.</summary>
    public class MelrovanClassificationTestCommands
    {
        static Form Class => Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "CLASS");
        static T Find<T>(string name) where T : Control => (T)Class.Controls.Find(name, true).Single();
        static void Click(string button)
        {
            var b = Find<Button>(button);
            var tabs = Find<TabControl>("tabControl1");
            tabs.SelectedTab = (TabPage)b.Parent;
            b.PerformClick();
        }

        static void Pick(int row)
        {
            var lv = Find<ListView>("lvGrupos");
            lv.SelectedItems.Clear();
            lv.Items[row].Selected = true;
        }

        static void Row(int row) =>
            Console.WriteLine("ROW " + string.Join("|", Find<ListView>("lvGrupos").Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text)));

        // Tags client, farm, field and glebe, then classifies the objects picked next into group 0 (double click).
        [CommandMethod("TESTCLASSIFY")]
        public void Classify()
        {
            string[] tags = { "C1", "F1", "T1", "G1" }, combos = { "cbCLI", "cbFAZ", "cbTAL", "cbGLE" };
            for (int i = 0; i < 4; i++) Find<ComboBox>(combos[i]).Text = tags[i];
            Pick(0);
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<ListView>("lvGrupos"), new object[] { EventArgs.Empty });
            Row(0);
        }

        // Classifies the objects picked next as AB lines (cbTipo's "LINHA AB": open two-vertex polylines with export tags).
        [CommandMethod("TESTLAB")]
        public void ClassifyABLines()
        {
            Find<ComboBox>("cbTipo").SelectedIndex = 1;
            Click("button4");
        }

        // Moves group 0 to field T2 (the combos' other tags left empty keep theirs), then maps the groups by CFT.
        [CommandMethod("TESTRETAG")]
        public void Retag()
        {
            foreach (var c in new[] { "cbCLI", "cbFAZ", "cbGLE" }) Find<ComboBox>(c).Text = "";
            Find<ComboBox>("cbTAL").Text = "T2";
            Pick(0);
            Click("button1");
            Click("btnCFT");
            foreach (ListViewItem item in Find<ListView>("lvLeg").Items)
                Console.WriteLine("LEG " + string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text)));
            Click("btnLegenda");
        }

        // The statistics window (which no command of the tree opens): the drawing's client/farm/field groups by type.
        [CommandMethod("TESTSTATS")]
        public void Statistics()
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "MELROVAN").GetType("MELROVAN.STATISTICS");
            using (var f = (Form)Activator.CreateInstance(type))
            {
                f.Show();
                foreach (ListViewItem item in ((ListView)f.Controls.Find("lvStats", true).Single()).Items)
                    Console.WriteLine("STAT " + string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            }
        }

        // Turns the objects-per-group limit on at 3 (Options) and divides the objects picked next into free groups.
        [CommandMethod("TESTSUBDIVIDE")]
        public void Subdivide()
        {
            Find<CheckBox>("chkLimQtd").Checked = true;
            Find<NumericUpDown>("nrLimQtd").Value = 3;
            Click("btnClaDiv");
            Row(0);
            Row(1);
        }

        // Removes group 0's classification.
        [CommandMethod("TESTREMOVE")]
        public void Remove()
        {
            Pick(0);
            Click("button2");
            Row(0);
        }

        // The operations-center Object Data table that the drawing's template holds.
        [CommandMethod("TESTOPSCNTR")]
        public void OpsCenterTable()
        {
            var fields = new Autodesk.Gis.Map.ObjectData.FieldDefinitions();
            foreach (var f in new[] { "CLIENT_NAM", "FARM_NAME", "FIELD_NAME" }) fields.Add(f, "", Autodesk.Gis.Map.Constants.DataType.Character, fields.Count);
            Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables.Add("AGKOPSCNTR", fields, "", true);
        }

        // An imported line's Object Data: its AGKID (client#farm#field#group#type#name).
        [CommandMethod("TESTAGKID")]
        public void AgkId()
        {
            var tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
            var fields = new Autodesk.Gis.Map.ObjectData.FieldDefinitions();
            fields.Add("AGKID", "", Autodesk.Gis.Map.Constants.DataType.Character, 0);
            tables.Add("EIXOS", fields, "", true);
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead))
                    if (id.GetObject(OpenMode.ForRead) is Line)
                    {
                        var record = Autodesk.Gis.Map.ObjectData.Record.Create();
                        tables["EIXOS"].InitRecord(record);
                        record[0].Assign("C3#F3#T3#00#ADA#EIXO 1");
                        tables["EIXOS"].AddRecord(record, id);
                    }
                tr.Commit();
            }
        }

        // Prints a Lisp variable (a list's items joined by commas).
        [CommandMethod("TESTSYM")]
        public void Symbol()
        {
            string name = CoreApp.DocumentManager.MdiActiveDocument.Editor.GetString("Symbol:").StringResult;
            object v = CoreApp.DocumentManager.MdiActiveDocument.GetLispSymbol(name);
            Console.WriteLine("SYM " + name + " = " + (v is TypedValue[] list
                ? string.Join(",", list.Where(t => t.TypeCode != 5016 && t.TypeCode != 5017).Select(t => Convert.ToString(t.Value, System.Globalization.CultureInfo.InvariantCulture)))
                : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)));
        }

        // A polyline through the points, closed unless on layer 0.
        static ObjectId Pline(BlockTableRecord ms, Transaction tr, string layer, params double[] xy)
        {
            var pl = new Polyline { Layer = layer };
            for (int i = 0; i < xy.Length; i += 2) pl.AddVertexAt(i / 2, new Autodesk.AutoCAD.Geometry.Point2d(xy[i], xy[i + 1]), 0, 0, 0);
            pl.Closed = layer != "0";
            var id = ms.AppendEntity(pl);
            tr.AddNewlyCreatedDBObject(pl, true);
            return id;
        }

        // Fields: outlines on ORIG (1 ha, 0.5 ha) and their redrawn outlines on NOVO (1.21 ha, 0.77 ha); access lines
        // (two in the first field, one in the second); AREA_DE_TALHAO labels (code, area text, real area) in each field and
        // one outside; Object Data COTAS (COTA) on the redrawn outlines.
        [CommandMethod("TESTCLASSFIELDS")]
        public void Fields()
        {
            var db = HostApplicationServices.WorkingDatabase;
            var redrawn = new ObjectId[2];
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                foreach (var name in new[] { "ORIG", "NOVO" }) { var l = new LayerTableRecord { Name = name }; layers.Add(l); tr.AddNewlyCreatedDBObject(l, true); }
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
                var ms = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                Pline(ms, tr, "ORIG", 0, 0, 100, 0, 100, 100, 0, 100);
                Pline(ms, tr, "ORIG", 200, 0, 300, 0, 300, 50, 200, 50);
                redrawn[0] = Pline(ms, tr, "NOVO", -5, -5, 105, -5, 105, 105, -5, 105);
                redrawn[1] = Pline(ms, tr, "NOVO", 195, -5, 305, -5, 305, 65, 195, 65);
                Pline(ms, tr, "0", 10, 20, 90, 20);
                Pline(ms, tr, "0", 10, 80, 90, 80);
                Pline(ms, tr, "0", 210, 25, 290, 25);
                var block = new BlockTableRecord { Name = "AREA_DE_TALHAO" };
                var blockId = bt.Add(block);
                tr.AddNewlyCreatedDBObject(block, true);
                string[] tags = { "CODIGO", "AREA", "AREAREAL" };
                for (int i = 0; i < 3; i++)
                {
                    var def = new AttributeDefinition { Tag = tags[i], Position = new Autodesk.AutoCAD.Geometry.Point3d(0, -3 * i, 0), Height = 2 };
                    block.AppendEntity(def);
                    tr.AddNewlyCreatedDBObject(def, true);
                }
                foreach (var v in new[] { new[] { "50", "50", "T01", "1.00 ha", "1.0000000" }, new[] { "250", "25", "T02", "0.50 ha", "0.5000000" }, new[] { "50", "150", "T03", "9.99 ha", "12,5" } })
                {
                    var br = new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(double.Parse(v[0]), double.Parse(v[1]), 0), blockId);
                    ms.AppendEntity(br);
                    tr.AddNewlyCreatedDBObject(br, true);
                    int k = 2;
                    foreach (ObjectId id in block)
                        if (id.GetObject(OpenMode.ForRead) is AttributeDefinition def)
                        {
                            var att = new AttributeReference();
                            att.SetAttributeFromBlock(def, br.BlockTransform);
                            att.TextString = v[k++];
                            br.AttributeCollection.AppendAttribute(att);
                            tr.AddNewlyCreatedDBObject(att, true);
                        }
                }
                tr.Commit();
            }
            var tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
            var fields = new Autodesk.Gis.Map.ObjectData.FieldDefinitions();
            fields.Add("COTA", "", Autodesk.Gis.Map.Constants.DataType.Real, 0);
            tables.Add("COTAS", fields, "", true);
            for (int i = 0; i < 2; i++)
            {
                var record = Autodesk.Gis.Map.ObjectData.Record.Create();
                tables["COTAS"].InitRecord(record);
                record[0].Assign(7.5 - 4.5 * i);
                tables["COTAS"].AddRecord(record, redrawn[i]);
            }
        }

        // Tags the objects picked next with AGKEXPORT (the text asked first).
        [CommandMethod("TESTCLASSTAG")]
        public void Tag()
        {
            var ed = CoreApp.DocumentManager.MdiActiveDocument.Editor;
            string tag = ed.GetString("Tag:").StringResult;
            var picked = ed.GetSelection();
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var apps = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForWrite);
                if (!apps.Has("AGKEXPORT")) { var app = new RegAppTableRecord { Name = "AGKEXPORT" }; apps.Add(app); tr.AddNewlyCreatedDBObject(app, true); }
                foreach (var id in picked.Value.GetObjectIds())
                    ((Entity)tr.GetObject(id, OpenMode.ForWrite)).XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, tag));
                tr.Commit();
            }
        }

        // The objects picked next (or the pickfirst set), by handle.
        [CommandMethod("TESTCLASSPICKED")]
        public void Picked() =>
            Console.WriteLine("PICKED " + string.Join(" ", CoreApp.DocumentManager.MdiActiveDocument.Editor.GetSelection().Value.GetObjectIds().Select(i => i.Handle)));

        // Each polyline (layer, elevation), label (position, scale, attributes and their heights), point and table (rows), and
        // the drawing's layer filters.
        [CommandMethod("TESTCLASSLIST")]
        public void List()
        {
            var db = HostApplicationServices.WorkingDatabase;
            var ic = System.Globalization.CultureInfo.InvariantCulture;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead))
                {
                    var e = tr.GetObject(id, OpenMode.ForRead);
                    string s = e is Polyline pl ? pl.Layer + " z=" + pl.Elevation.ToString(ic)
                        : e is Table t ? string.Join("/", Enumerable.Range(0, t.NumRows).Select(r => string.Join("|", Enumerable.Range(0, t.NumColumns).Select(c => t.TextString(r, c)))))
                        : e is BlockReference b ? b.Position.ToString() + " " + b.ScaleFactors.X.ToString(ic) + "," + b.ScaleFactors.Y.ToString(ic) + " "
                            + string.Join(";", b.AttributeCollection.Cast<ObjectId>().Select(a => (AttributeReference)tr.GetObject(a, OpenMode.ForRead)).Select(a => a.Tag + "=" + a.TextString + "@" + a.Height.ToString(ic)))
                        : e is DBPoint p ? p.Position.ToString() : e.GetType().Name;
                    Console.WriteLine("ENT " + id.Handle + " " + s);
                }
                tr.Commit();
            }
            var filters = db.LayerFilters;
            Console.WriteLine("FILTERS " + string.Join(",", filters.Root.NestedFilters.Select(f => f.Name + ":" + f.FilterExpression)) + " current " + filters.Current.Name);
        }

        [CommandMethod("TESTTAGS")]
        public void Tags()
        {
            var db = HostApplicationServices.WorkingDatabase;
            var tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead))
                {
                    var e = (Entity)tr.GetObject(id, OpenMode.ForRead);
                    string xd = e.XData == null ? "" : string.Join(" ", e.XData.AsArray().Select(v => v.Value));
                    string od = string.Join(" ", tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false)
                        .Select(r => r.TableName + ":" + string.Join(",", r.Select(v => v.Type == Autodesk.Gis.Map.Constants.DataType.Character ? v.StrValue
                            : v.Type == Autodesk.Gis.Map.Constants.DataType.Integer ? v.Int32Value.ToString() : v.DoubleValue.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture)))));
                    Console.WriteLine("TAGS " + e.Handle + " " + xd + (od == "" ? "" : " | " + od));
                }
                tr.Commit();
            }
        }
    }

    // MELROVAN's field tags (client/farm/field), Map 3D Object Data, classification (CLASS), reports.
    public class MelrovanClassificationTests
    {
        // Child: the host as MelrovanTests starts it, fed the lines of args[0]; message boxes are printed and closed (a
        // question's answer is then No), MELROVAN's modeless windows stay open; the layer sums (SOMALAY) are printed and put in a
        // table; each file dialog is answered with the next path of dialogs.txt (below the child's folder).
        static int Drive_MelrovanClassificationHost(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            var answers = new System.Collections.Generic.Queue<string>(File.Exists("dialogs.txt") ? File.ReadAllLines("dialogs.txt") : new string[0]);
            var answered = new System.Collections.Generic.HashSet<Form>();
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) is FileDialog dialog)
                    {
                        if (!answered.Add(f)) continue;
                        var name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                        name.Text = Path.GetFullPath(answers.Dequeue());
                        Console.WriteLine("FILE: " + dialog.Title + " = " + name.Text);
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        continue;
                    }
                    if (f.GetType().Name == "SOMALAY")
                    {
                        foreach (ListViewItem item in ((ListView)f.Controls.Find("lvSoma", true)[0]).Items)
                            Console.WriteLine("SOMA " + string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                        ((Button)f.Controls.Find("btnTabela", true)[0]).PerformClick();
                    }
                    if (f.GetType().Assembly.GetName().Name == "MELROVAN") continue;
                    Console.WriteLine("BOX: " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        // The host's output after the lines; files: name below c:\teltano\agrocad\data and text, written first.
        internal static string Host(string[] files, params string[] lines) => Host(files, new string[0], out _, lines);

        // The same, answering the file dialogs with the paths below the child's folder in dialogs (their folders made first).
        static string Host(string[] files, string[] dialogs, out string home, params string[] lines)
        {
            home = Child.NewFolder();
            string bin = AppDomain.CurrentDomain.BaseDirectory, data = Path.Combine(home, "c:", "teltano", "agrocad", "data");
            Directory.CreateDirectory(data);
            foreach (string d in dialogs) Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(home, d)));
            File.WriteAllLines(Path.Combine(home, "dialogs.txt"), dialogs);
            for (int i = 0; i + 1 < files.Length; i += 2) File.WriteAllText(Path.Combine(data, files[i]), files[i + 1]);
            Child.SetupHost(home, "003_AGE", "040_MELROVAN");
            File.WriteAllText(Path.Combine(home, "input.txt"), string.Join("\n", new[] { "NETLOAD " + Path.Combine(bin, "Tests.exe") }.Concat(lines).Concat(new[] { "TESTTAGS", "QUIT", "" })));
            var (code, output) = Child.Run(Child.Exe, "MelrovanClassificationHost input.txt", home);
            Assert.True(code == 0, output);
            Assert.DoesNotContain("Exception in command", output);
            return output;
        }

        static string[] Tags(string output) => Regex.Matches(output, "TAGS .*").Cast<Match>().Select(m => m.Value).ToArray();

        const string Drawing = "PLINE 0,0 100,0 100,100 0,100 C\nPLINE 200,0 300,0 300,50 200,50 C\nPLINE 0,200 50,200 100,250\n\nPOINT 10,10";

        // The classification window: picked objects go into the double-clicked group with the combos' tags (client, farm,
        // field, glebe, and the type by shape); classified as AB lines, the open three-vertex one is not taken; the group's row counts them; a new field tag rewrites the group's objects;
        // the statistics list the groups' objects by type; the CFT map colours and lists the groups, its legend becomes a table; removing the group clears their tags.
        [Fact]
        public void ClassificationWindowTagsGroupsMapsAndRemovesThem()
        {
            string output = Host(new string[0], Drawing, "k6145517164640", "TESTCLASSIFY", "ALL", "", "TESTLAB", "ALL", "", "TESTTAGS", "TESTSTATS", "TESTRETAG", "500,500", "TESTTAGS", "LIST", "TESTREMOVE");
            Assert.Contains("ROW 0|ADA, BEX, FLG|4|12|0.60|C1|F1|T1|G1", output);
            string[] tags = Tags(output);
            Assert.Equal(new[]
            {
                "TAGS 1A AGKGROUP 0 AGKEXPORT C1#F1#T1#G1#BEX AGKDATA 0#0#0#LIMITE EXTERNO",
                "TAGS 1B AGKGROUP 0 AGKEXPORT C1#F1#T1#G1#BEX AGKDATA 0#0#0#LIMITE EXTERNO",
                "TAGS 1C AGKGROUP 0 AGKEXPORT C1#F1#T1#G1#ADA AGKDATA 0#0#CURVA",
                "TAGS 1D AGKGROUP 0 AGKEXPORT C1#F1#T1#G1#FLG AGKDATA 0#0#FLAG",
                // The new field goes to the group's polylines (the point keeps its tags).
                "TAGS 1A AGKGROUP 0 AGKDATA 0#0#0#LIMITE EXTERNO AGKEXPORT C1#F1#T2#G1#BEX",
                "TAGS 1B AGKGROUP 0 AGKDATA 0#0#0#LIMITE EXTERNO AGKEXPORT C1#F1#T2#G1#BEX",
                "TAGS 1C AGKGROUP 0 AGKDATA 0#0#CURVA AGKEXPORT C1#F1#T2#G1#ADA",
                "TAGS 1D AGKGROUP 0 AGKEXPORT C1#F1#T1#G1#FLG AGKDATA 0#0#FLAG",
                "TAGS 21 ",
                "TAGS 1A ", "TAGS 1B ", "TAGS 1C ", "TAGS 1D ", "TAGS 21 ",
            }, tags);
            Assert.Contains("STAT C1-F1-T1|ADA|1|0.00\nSTAT C1-F1-T1|BEX|2|1.50\nSTAT C1-F1-T1|FLG|1|0.00", output);
            // The CFT classes: objects, vertices, hectares of closed outlines, export size; their legend table at the pick.
            Assert.Contains("LEG C1 | F1 | T1|1|1|0.00|0.27\nLEG C1 | F1 | T2|3|11|1.50|0.53", output);
            Assert.Contains("| TOTAIS  |  | 4 | 12 | 1.50 | 0.80 |", output);
            Assert.Contains("ROW 0||||||||", output);
        }

        // Tags and Object Data without a window: GID tags an imported line (as a polyline) from its AGKID; LNOM labels each tagged polyline with its name; k961677 renames client
        // and field; KLAUPDATE groups by client, farm, field and glebe; k9206 numbers the objects into AGKPROPS records;
        // k09549 copies the tags into AGKOPSCNTR; VALUN lists a field's values; k349531 draws the centre lines of the
        // strips in their class colour and sums their lengths; CopiaODS copies records by handle; k700700 recolours by a
        // field's value; TxtAreaMei writes an area at the vertices' centre; k1n5748741 makes the areas table of temp.txt;
        // k935u33147 sums the layers that have a width; K5147 sums the polylines' lengths by layer (SOMALAY).
        [Fact]
        public void FieldTagsAndObjectDataCommands()
        {
            string output = Host(new[] { "handles.txt", "PAI;FILHO\n1A;1C\n", "ltransfer.txt", "LWPOLYLINE\nAREA\n>\n6\n0.8\n",
                "temp.txt", "ÁREAS;TALHÃO;ÁREA (ha);%;APP\nT1;10.00;66.7;0\nT2;5.00;33.3;0\n15.00;0;0;TOTAL\n" }, Drawing, "k6145517164640", "TESTCLASSIFY", "ALL", "",
                "LNOM ALL", "", "2",
                "(setq CLI_ORI \"c1\" CLI_NOV \"C2\" FAZ_ORI \"F1\" FAZ_NOV \"F1\" TAL_ORI \"T1\" TAL_NOV \"T9\")", "k961677 ALL", "",
                "KLAUPDATE", "(setq NOM_LAY_TALHOES \"TALHOES\")", "k9206", "", "ALL", "", "", "",
                "TESTOPSCNTR", "k09549 ALL", "",
                "(setq INFO_NOME \"CLIENT\")", "VALUN ALL", "", "TESTSYM LVALVAL",
                "(setq CAMPO \"AREA\" TXT_CLASSES \"0;0.8;5\" TXT_LCORES \"1;3;5\")", "k349531 ALL", "", "TESTSYM LMETRA", "TESTSYM DISTOT",
                "CopiaODS", "k700700 ALL", "", "(setq SOMA 13332)", "TxtAreaMei ALL", "", "k1n5748741 0,-100", "cxr", "runi",
                "LINE 0,300 100,300", "", "TESTAGKID", "GID ALL", "", "k935u33147", "LAYMODS", "K5147 ALL", "", "0,-300", "LIST");
            string[] tags = Tags(output);
            // Renamed client and field (polylines only), regrouped by them, numbered and measured into AGKPROPS and copied
            // into AGKOPSCNTR; CopiaODS gave 1C the records of 1A.
            Assert.Equal("TAGS 1A AGKDATA 0#0#0#LIMITE EXTERNO AGKEXPORT C2#F1#T9#G1#BEX AGKGROUP 0 AGKPROPS 1 | AGKPROPS:1,1,1,400,4,0,0,C2,F1,T9,G1,BEX,LIMITE EXTERNO AGKOPSCNTR:C2,F1,T9", tags[0]);
            Assert.Equal("TAGS 1B AGKDATA 0#0#0#LIMITE EXTERNO AGKEXPORT C2#F1#T9#G1#BEX AGKGROUP 0 AGKPROPS 2 | AGKPROPS:2,0.5,0.5,300,4,0,0,C2,F1,T9,G1,BEX,LIMITE EXTERNO AGKOPSCNTR:C2,F1,T9", tags[1]);
            Assert.Equal("TAGS 1C AGKDATA 0#0#CURVA AGKEXPORT C2#F1#T9#G1#ADA AGKGROUP 0 AGKPROPS 3 | AGKPROPS:1,1,1,400,4,0,0,C2,F1,T9,G1,BEX,LIMITE EXTERNO AGKOPSCNTR:C2,F1,T9", tags[2]);
            Assert.Equal("TAGS 1D AGKEXPORT C1#F1#T1#G1#FLG AGKDATA 0#0#FLAG AGKGROUP 1 AGKPROPS 4 | AGKPROPS:4,0,0,0,1,0,0,C1,F1,T1,G1,FLG,FLAG", tags[3]);
            Assert.Contains("TAGS 2A AGKEXPORT C3#F3#T3#00#ADA AGKDATA 0.00000#1527#EIXO 1", tags);
            Assert.Contains("SYM LVALVAL = C2,C1", output);
            // Strips of 1 ha (class 0.8-5, colour 3) and 0.5 ha (class 0-0.8, colour 1), 100 long each; the point counts 1.
            Assert.Contains("SYM LMETRA = 101,100,0", output);
            Assert.Contains("SYM DISTOT = 201", output);
            string list = output.Substring(output.LastIndexOf("Command: LIST"));
            string[] entities = Regex.Split(list, @"\n(?= +[A-Z_]+  Layer)");
            string Of(string handle) => entities.Single(e => e.Contains("Handle = " + handle + "\n"));
            Assert.Contains("Color: 6", Of("1a"));
            Assert.Contains("Color: 0,255,255", Of("1b"));
            Assert.Contains("Color: 6", Of("1c"));
            Assert.Contains("Text LIMITE EXTERNO", Of("21"));
            Assert.Contains("Start point, X=  100.0000  Y=  100.0000", Of("21"));
            Assert.Contains("Text CURVA", Of("23"));
            Assert.Contains("Color: 3", Of("25"));
            Assert.Contains("at point  X=    0.0000  Y=   50.0000", Of("25"));
            Assert.Contains("Color: 1", Of("26"));
            Assert.Contains("Text 2.00 ha", Of("27"));
            Assert.Contains("| TALHÃO | ÁREA (ha) | % |\n    | T1 | 10.00 | 66.7 |\n    | T2 | 5.00 | 33.3 |\n    | TOTAL | 15.00 | 100.0 |", Of("28"));
            // k935u33147 finds no layer whose description is a strip width.
            Assert.Contains("BOX: Não foram encontrados layers com largura especificada na descrição.", output);
            // K5147: the six polylines of layer 0, their total and mean length, shown and put in a table.
            Assert.Contains("SOMA 0|6|1120.71|186.79", output);
            Assert.Contains("| NOME DO LAYER | QTD | TOTAL (m) | MÉDIA (m) |\n    | 0 | 6 | 1120.71 | 186.79 |", output);
            // cxr and runi stop at the login.
            Assert.Equal(2, Regex.Matches(output, "BOX: Login failed").Count);
        }

        // KLAUPDATE groups the tagged lines by their tag less its last four characters; one too short for that is left ungrouped.
        [Fact]
        public void GroupingLeavesATooShortTagOut()
        {
            string output = Host(new string[0], "PLINE 0,0 10,0", "", "PLINE 0,10 10,10", "", "TESTCLASSTAG", "C1#F1#T1#G1#BEX", "5,0", "",
                "TESTCLASSTAG", "ABC", "5,10", "", "KLAUPDATE");
            Assert.Equal(new[] { "TAGS 1A AGKEXPORT C1#F1#T1#G1#BEX AGKGROUP 0", "TAGS 1B AGKEXPORT ABC" }, Tags(output));
        }

        // Labelled fields (AREA_DE_TALHAO blocks) and tagged lines: k3156 lifts each label to its real area (third
        // attribute) and marks it with a point; k5034r14r6 sums the access lines in each picked field under its label's code
        // into a table; k711100 picks the polylines of a farm and field; RTM reports the open tagged lines by client, farm
        // and field into the CSV chosen; XCFT would save one drawing a field in the folder chosen (this host writes no DWG, and
        // the drawing stays whole); k4131 sets the redrawn outlines' elevation from their Object Data; FILTROLAYERSAGROCAD
        // makes the AGROCAD layer filter once; UPF moves each label's field to the redrawn outline around it.
        [Fact]
        public void LabelledFieldsReportsAndUpdates()
        {
            string output = Host(new string[0], new[] { "out/tiros.csv", "out/saida.dwg" }, out string home, "TESTCLASSFIELDS",
                "k3156", "ALL", "", "2", "1", "0",
                "(setq LRG 4)", "k5034r14r6", "0,50", "200,25", "", "50,20", "50,80", "220,25", "", "400,0",
                "TESTCLASSTAG", "C1#F1#T01#G#BEX", "0,50", "", "TESTCLASSTAG", "C1#F1#T01#G#ADA", "50,20", "50,80", "", "TESTCLASSTAG", "c1#F1#T02#G#ADA", "200,25", "220,25", "",
                "(setq AGK_CLI \"\" AGK_FAZ \"f1\" AGK_TAL \"t01\")", "k711100", "TESTCLASSPICKED",
                "RTM", "ALL", "", "XCFT", "TESTCLASSLIST",
                "(setq CAMPO \"cota\" TIPOBJ \"lwpolyline\")", "k4131", "ALL", "", "FILTROLAYERSAGROCAD", "FILTROLAYERSAGROCAD",
                "UPF", "0,50", "-5,50", "TESTCLASSLIST");
            string[] before = Regex.Matches(output.Substring(0, output.IndexOf("Command: k4131")), "ENT .*").Cast<Match>().Select(m => m.Value).ToArray(),
                after = Regex.Matches(output.Substring(output.IndexOf("Command: UPF")), "ENT .*").Cast<Match>().Select(m => m.Value).ToArray();
            // Labels at their real area's height, a point at each; scaled 2 by k5034r14r6, attribute heights as they were.
            Assert.Equal(new[] { "ENT 27 (50,50,1) 2,2 CODIGO=T01@2;AREA=1.00 ha@2;AREAREAL=1.0000000@2", "ENT 2B (250,25,0.5) 2,2 CODIGO=T02@2;AREA=0.50 ha@2;AREAREAL=0.5000000@2",
                "ENT 2F (50,150,12.5) 2,2 CODIGO=T03@2;AREA=9.99 ha@2;AREAREAL=12,5@2", "ENT 33 (50,50,1)", "ENT 34 (250,25,0.5)", "ENT 35 (50,150,12.5)" }, before.Skip(7).Take(6));
            Assert.Equal("ENT 36 ÁREA DE COBERTURA POR TALHÃO||||||/TALHÃO|QTD|COMPR. (m)|LARGURA (m)|ÁREA (ha)|CMP. MÉDIO (m)|ÁREA MÉDIA (ha)"
                + "/T01|2|160.00|4.00|0.0640|80.00|0.0320/T02|1|80.00|4.00|0.0320|80.00|0.0320/|3|240.00||0.0960|80.00|0.0320", before[13]);
            Assert.Contains("PICKED 1C 20 21", output);
            Assert.Equal(new[] { "Cliente;Fazenda;Talhão;Qtd;Cmp Total;Cmp Médio", "C1;F1;T01;2;160.00;80.00", "C1;F1;T02;1;80.00;80.00" },
                File.ReadAllLines(Path.Combine(home, "out", "tiros.csv")));
            Assert.Contains("BOX: Agrupar por Fazenda?\nBOX: This AutoCAD stand-in writes no DWG file: " + Path.Combine(home, "out") + "\\C1#F1#T01.dwg", output);
            Assert.Equal(new[] { "ENT 1C ORIG z=0", "ENT 1D ORIG z=0", "ENT 1E NOVO z=0", "ENT 1F NOVO z=0", "ENT 20 0 z=0" }, before.Take(5));
            Assert.Contains("FILTERS  current All", output);
            // UPF: the original outlines erased, the redrawn ones (raised by k4131) on their layer, the labels' areas theirs.
            Assert.Equal(new[] { "ENT 1E ORIG z=7.5", "ENT 1F ORIG z=3", "ENT 20 0 z=0", "ENT 21 0 z=0", "ENT 22 0 z=0",
                "ENT 27 (50,50,1) 2,2 CODIGO=T01@2;AREA=1.21 ha@2;AREAREAL=1.2100000@2", "ENT 2B (250,25,0.5) 2,2 CODIGO=T02@2;AREA=0.77 ha@2;AREAREAL=0.7700000@2",
                "ENT 2F (50,150,12.5) 2,2 CODIGO=T03@2;AREA=9.99 ha@2;AREAREAL=12,5@2" }, after.Take(8));
            Assert.Contains("FILTERS AGROCAD:TRANSPARENCY==\"0\" current AGROCAD", output);
        }

        // Dividing by a limit of 3 objects per group: the picked objects fill free groups in order, 3 and then 1, each
        // tagged with its group, its type by shape and the group's colour.
        [Fact]
        public void DividingFillsFreeGroupsUpToTheLimit()
        {
            string output = Host(new string[0], Drawing, "k6145517164640", "TESTSUBDIVIDE", "ALL", "");
            Assert.Contains("ROW 0|ADA, BEX|3|11|0.53||||\nROW 1|FLG|1|1|0.27||||", output);
            Assert.Equal(new[]
            {
                "TAGS 1A AGKEXPORT ####BEX AGKDATA 0#0#0#LIMITE EXTERNO AGKGROUP 0",
                "TAGS 1B AGKEXPORT ####BEX AGKDATA 0#0#0#LIMITE EXTERNO AGKGROUP 0",
                "TAGS 1C AGKEXPORT ####ADA AGKDATA 0#0#CURVA AGKGROUP 0",
                "TAGS 1D AGKEXPORT ####FLG AGKDATA 0#0#FLAG AGKGROUP 1",
            }, Tags(output));
        }
    }
}