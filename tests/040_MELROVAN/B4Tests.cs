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

        // Removes group 0's classification.
        [CommandMethod("TESTREMOVE")]
        public void Remove()
        {
            Pick(0);
            Click("button2");
            Row(0);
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
        // question's answer is then No), MELROVAN's modeless windows stay open.
        static int Drive_MelrovanB4Host(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly.GetName().Name != "MELROVAN").ToList())
                {
                    Console.WriteLine("BOX: " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        internal static string Host(params string[] lines)
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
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
        // the CFT map colours and lists the groups, its legend becomes a table; removing the group clears their tags.
        [Fact]
        public void ClassificationWindowTagsGroupsMapsAndRemovesThem()
        {
            string output = Host(Drawing, "k6145517164640", "TESTCLASSIFY", "ALL", "", "TESTTAGS", "TESTRETAG", "500,500", "TESTTAGS", "LIST", "TESTREMOVE");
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
            // The CFT classes: objects, vertices, hectares of closed outlines, export size; their legend table at the pick.
            Assert.Contains("LEG C1 | F1 | T1|1|1|0.00|0.27\nLEG C1 | F1 | T2|3|11|1.50|0.53", output);
            Assert.Contains("| TOTAIS  |  | 4 | 12 | 1.50 | 0.80 |", output);
            Assert.Contains("ROW 0||||||||", output);
        }
    }
}
