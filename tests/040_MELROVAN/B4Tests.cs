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
    /// <summary>Commands the B4 host test loads: a user's steps in MELROVAN's classification window (CLASS), and a print of
    /// each entity's tags (XData strings) and Object Data.</summary>
    public class MelrovanB4TestCommands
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

    // Batch B4 of MELROVAN: field tags (client/farm/field), Map 3D Object Data, classification (CLASS), reports.
    public class MelrovanB4Tests
    {
        // Child: the host as MelrovanTests starts it, fed the lines of args[0]; message boxes are printed and closed (a
        // question's answer is then No), MELROVAN's modeless windows stay open; the layer sums (SOMALAY) are printed and put in a
        // table.
        static int Drive_MelrovanB4Host(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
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
        internal static string Host(string[] files, params string[] lines)
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory, data = Path.Combine(home, "c:", "teltano", "agrocad", "data");
            Directory.CreateDirectory(data);
            for (int i = 0; i + 1 < files.Length; i += 2) File.WriteAllText(Path.Combine(data, files[i]), files[i + 1]);
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", ".."));
            string builds = string.Join(" ", new[] { "003_AGE", "040_MELROVAN" }.Select(p => "\"" + Path.Combine(root, p, "bin", "Debug") + "\""));
            var (setup, installed) = Child.Run(Path.Combine(bin, "acad.exe"), "/setup \"" + Path.Combine(root, "015_IntCAD", "intcad.scr") + "\" " + builds, home);
            Assert.True(setup == 0, installed);
            File.WriteAllText(Path.Combine(home, "input.txt"), string.Join("\n", new[] { "NETLOAD " + Path.Combine(bin, "Tests.exe") }.Concat(lines).Concat(new[] { "TESTTAGS", "QUIT", "" })));
            var (code, output) = Child.Run(Child.Exe, "MelrovanB4Host input.txt", home);
            Assert.True(code == 0, output);
            Assert.DoesNotContain("Exception in command", output);
            return output;
        }

        static string[] Tags(string output) => Regex.Matches(output, "TAGS .*").Cast<Match>().Select(m => m.Value).ToArray();

        const string Drawing = "PLINE 0,0 100,0 100,100 0,100 C\nPLINE 200,0 300,0 300,50 200,50 C\nPLINE 0,200 50,200 100,250\n\nPOINT 10,10";

        // The classification window: picked objects go into the double-clicked group with the combos' tags (client, farm,
        // field, glebe, and the type by shape); the group's row counts them; a new field tag rewrites the group's objects;
        // the statistics list the groups' objects by type; the CFT map colours and lists the groups, its legend becomes a table; removing the group clears their tags.
        [Fact]
        public void ClassificationWindowTagsGroupsMapsAndRemovesThem()
        {
            string output = Host(new string[0], Drawing, "k6145517164640", "TESTCLASSIFY", "ALL", "", "TESTTAGS", "TESTSTATS", "TESTRETAG", "500,500", "TESTTAGS", "LIST", "TESTREMOVE");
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