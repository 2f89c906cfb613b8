using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Topology;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using RallaRia.CommonDataFramework.ObjectModel;
using Xunit;

namespace Tests
{
    // 008 writes fields (boundary, interior boundary, headland, flags, curve) into a card folder made by the test; 014 reads the
    // card back into shapefiles. Both run as their windows are used, each in a child process whose working folder holds the
    // program folders (C:\Teltano\... as names there: no MONO_IOMAP) and whose PATH has the SUBST stand-in.
    public class CardRoundTripTests
    {
        static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        static void Call(object o, string name) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>Shows the form, does the steps once it is up and closes it when its worker has ended <paramref name="runs"/> times
        /// (each end but the last starts the export again); message boxes (also the form's own while it is made) are told and closed.</summary>
        static void Run(Func<Form> make, Action<Form> steps, int runs = 1)
        {
            Form form = null;
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    Console.WriteLine("BOX " + f.Text + " " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) + " " +
                        string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    // Unowned, so that its finalizer at exit does not lay out the form that owned it (Mono).
                    f.Owner = null;
                    f.Close();
                }
            };
            closer.Start();
            form = make();
            ((BackgroundWorker)Get(form, "bgw")).RunWorkerCompleted += (s, e) =>
            {
                Console.WriteLine("DONE " + e.Error?.ToString());
                if (--runs > 0) form.BeginInvoke(new Action(() => Call(form, "btnExportar_Click"))); else form.Close();
            };
            form.Shown += (s, e) => steps(form);
            form.ShowDialog();
            closer.Stop();
        }

        static FeatureSet Shape(FeatureType type, string nome, params Coordinate[] pontos)
        {
            var fs = new FeatureSet(type) { CoordinateType = double.IsNaN(pontos[0].Z) ? CoordinateType.Regular : CoordinateType.Z };
            fs.DataTable.Columns.Add("NOME", typeof(string));
            fs.AddFeature(type == FeatureType.Polygon ? new Polygon(pontos) : type == FeatureType.Line ? (IBasicGeometry)new LineString(pontos) : new DotSpatial.Topology.Point(pontos[0])).DataRow["NOME"] = nome;
            return fs;
        }

        static Coordinate[] Anel(double x, double y, double lado) =>
            new[] { new Coordinate(x, y), new Coordinate(x + lado, y), new Coordinate(x + lado, y + lado), new Coordinate(x, y + lado), new Coordinate(x, y) };

        // Child: a setup named S1 (an empty card's of the display args[2], as 026 writes it), three fields in the data folder
        // (Agro Sul#Boa Vista#Talhao 01 with an interior boundary, a headland, flags Pedra and Cupim and a curve with its Z;
        // Agro Sul#Santa Rita#T2 with its boundary; a third field with its boundary, Outro#Boa Vista#T3 or the one args[3] names),
        // a card with its profile folder (GS3_2630\ or Command_Center\), and 008's window twice: the setup read, then the export.
        static int Drive_ExportaCartao(string[] args)
        {
            string home = args[0], data = Path.Combine(home, "data"), campo = Path.Combine(data, "Agro Sul#Boa Vista#Talhao 01"), campo2 = Path.Combine(data, "Agro Sul#Santa Rita#T2");
            string campo3 = Path.Combine(data, args.Length > 3 ? args[3] : "Outro#Boa Vista#T3");
            Environment.SetEnvironmentVariable("PATH", args[1] + ":" + Environment.GetEnvironmentVariable("PATH"));
            string empty = Path.Combine(home, "empty");
            var factories = new Func<RcdModelFactory>[] {
                () => GS3ModelFactory.Create(empty, Guid.NewGuid(), true),
                () => GS2ModelFactory.Create(empty, Guid.NewGuid(), true),
                () => CommandCenterModelFactory.Create(empty, Guid.NewGuid(), true) };
            int kind = Array.IndexOf(Displays, args[2]);
            factories[kind]().CreateSetupStream().Export();
            // Without MONO_IOMAP a Windows path is one name: the form lists the setups as the folders in the one named
            // "C:\...\Setups" and copies a setup from the one named "C:\...\Setups\S1".
            string setups = "C:\\Teltano\\AgroCAD\\JDPlugin\\Setups";
            Directory.CreateDirectory(Path.Combine(setups, "S1"));
            Directory.CreateDirectory(setups + "\\S1");
            File.Copy(Directory.GetFiles(empty, "setup.fds", SearchOption.AllDirectories)[0], Path.Combine(setups + "\\S1", "setup.fds"));
            Directory.CreateDirectory(campo);
            Directory.CreateDirectory(campo2);
            Shape(FeatureType.Polygon, "", Anel(-47, -22, 0.01)).SaveAs(Path.Combine(campo, "LIMITE.shp"), true);
            Shape(FeatureType.Polygon, "Lagoa", Anel(-46.996, -21.996, 0.002)).SaveAs(Path.Combine(campo, "LIMITE_INTERNO.shp"), true);
            Shape(FeatureType.Polygon, "", Anel(-46.999, -21.999, 0.008)).SaveAs(Path.Combine(campo, "CABECEIRA.shp"), true);
            var bandeira = Shape(FeatureType.Point, "Pedra", new Coordinate(-46.998, -21.998));
            bandeira.AddFeature(new DotSpatial.Topology.Point(new Coordinate(-46.992, -21.992))).DataRow["NOME"] = "Cupim";
            bandeira.SaveAs(Path.Combine(campo, "BANDEIRA.shp"), true);
            Shape(FeatureType.Line, "Curva A", new Coordinate(-46.999, -21.999, 1), new Coordinate(-46.995, -21.997, 1), new Coordinate(-46.991, -21.991, 1)).SaveAs(Path.Combine(campo, "CURVA.shp"), true);
            Shape(FeatureType.Polygon, "", Anel(-47.02, -22, 0.01)).SaveAs(Path.Combine(campo2, "LIMITE.shp"), true);
            Directory.CreateDirectory(campo3);
            Shape(FeatureType.Polygon, "", Anel(-47.04, -22, 0.01)).SaveAs(Path.Combine(campo3, "LIMITE.shp"), true);
            Directory.CreateDirectory(args[2] == "RCD" ? Path.Combine(home, "card") : Path.Combine(home, "card", args[2], "Perfil1"));

            AGK_Translation_Loader.I18n.Load();
            typeof(ExportaDados.frmExportar).GetField("_pathExport", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, data);
            Run(() => new ExportaDados.frmExportar(), form =>
            {
                Console.WriteLine("TEXTS " + string.Join(" | ", new[] { form.Text }.Concat(new[] { "lbPasta", "btnExportar", "btnStop", "btnSair" }.Select(n => ((Control)Get(form, n)).Text))));
                ((TextBox)Get(form, "txtCaminho")).Text = Path.Combine(home, "card");
                ((RadioButton)Get(form, new[] { "rdbGreenStar", "rdbGS2", "rdbSDU" }[kind])).Checked = true;
                ((ComboBox)Get(form, "cbxSetup")).SelectedItem = "S1";
                Call(form, "btnLer_Click");
                Call(form, "btnExportar_Click");
            }, 2);
            // The program names it <data>\RETORNO.TXT: without MONO_IOMAP, a file of that name beside the data folder.
            Console.WriteLine("RETORNO " + File.ReadAllText(data + "\\RETORNO.TXT").Trim());
            return 0;
        }

        static readonly string[] Displays = { "GS3_2630", "RCD", "Command_Center" };

        // Child: 014's window on the card folder: the card read, its items listed, then imported as lines into args[1]; then
        // 028's importer of the display args[2] (behind its licence, granted here) reads the card.
        static int Drive_ImportaCartao(string[] args)
        {
            typeof(ImportaDados.Form1).GetField("_dirDados", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, args[1]);
            Directory.CreateDirectory(args[1]);
            AGK_Translation_Loader.I18n.Load();
            Console.WriteLine("PROGRESS " + AGK_Translation_Loader.I18n.TXT("@JD_IMP_Lendo Vértices - Curvas AB"));
            Run(() => new ImportaDados.Form1(), form =>
            {
                ((TextBox)Get(form, "txtCaminho")).Text = args[0];
                Call(form, "btnLer_Click");
                Console.WriteLine("ITEMS " + ((Label)Get(form, "lbStatus")).Text + ": " + string.Join("|", ((ListBox)Get(form, "lsbPexportar")).Items.Cast<object>()));
                Call(form, "btnImportar_Click");
            });
            RcdDisplayPluginTests.LicensedObjectModel();
            var display = new[] { DisplayInfo.Current_GS3_2630, DisplayInfo.Current_GS2_2600, DisplayInfo.Current_Command_Center }[Array.IndexOf(Displays, args[2])];
            var factory = new RcdModelFactoryInstantiator(Guid.NewGuid()).CreateModelFactory(args[0], display);
            var model = display == DisplayInfo.Current_GS2_2600 ? new NonProfileModelImporter().Import(factory, ImportSettings.DefaultSettings)
                : new ProfileModelImporter().Import((IRcdProfileModelFactory)factory, ImportSettings.DefaultSettings);
            Console.WriteLine("028 " + string.Join("|", model.ObjectModels.SelectMany(m => m.SetupModel.Fields).Select(f => f.Farm.Client.Name + "#" + f.Farm.Name + "#" + f.Name).OrderBy(n => n)));
            return 0;
        }

        // 008 exports three fields (two clients with a farm of one name) twice into the same card of each display kind; 014 reads
        // back the client, the boundary with its interior and headland, both flags by name and the curve, and no AB curve; 028
        // reads the card, each field under its own client.
        [Theory]
        [InlineData("GS3_2630")]
        [InlineData("RCD")]
        [InlineData("Command_Center")]
        public void Exports_three_fields_to_a_card_and_reads_them_back_into_shapefiles(string display)
        {
            string home = Child.NewFolder();
            string subst = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "subst"));
            var (code, log) = Child.Run(Child.Exe, "ExportaCartao " + home + " " + subst + " " + display, home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Equal(2, log.Split('\n').Count(l => l.Trim() == "DONE"));
            Assert.DoesNotContain("BOX", log);
            Assert.Contains("RETORNO 1", log);
            Assert.Contains("TEXTS Exportar Dados | Pasta: | Exportar | Interromper | Sair", log);
            // The headland offsets' unit (representations 14 and 162) is a length the representation system knows.
            AGK_Translation_Loader.I18n.Load();
            Assert.Equal("utLength", RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures[AGK_Translation_Loader.I18n.TXT("@JD_EXP_UNIDADE")].UnitType.DomainID);

            string shp = Path.Combine(home, "shp");
            (code, log) = Child.Run(Child.Exe, "ImportaCartao " + Path.Combine(home, "card") + " " + shp + " " + display, home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("PROGRESS Lendo vértices - Curvas AB", log);
            Assert.DoesNotContain("AB Curves", log);
            Assert.Contains("028 Agro Sul#Boa Vista#Talhao 01|Agro Sul#Santa Rita#T2|Outro#Boa Vista#T3", log);
            var rows = Directory.GetFiles(shp, "*.shp").SelectMany(f => FeatureSet.Open(f).Features.Select(x => Path.GetFileName(f).Split('_')[0] + " " +
                string.Join(",", x.DataRow.ItemArray) + " " + string.Join(" ", x.Coordinates.Select(c => Math.Round(c.X, 4) + "/" + Math.Round(c.Y, 4))))).ToList();
            Assert.Contains(rows, r => r.StartsWith("CONTORNO Agro Sul,Boa Vista,Talhao 01,Exterior,, "));
            Assert.Contains(rows, r => r.StartsWith("CONTORNO Agro Sul,Boa Vista,Talhao 01,Interior,Lagoa,Sim "));
            Assert.Contains(rows, r => r.StartsWith("CONTORNO Agro Sul,Boa Vista,Talhao 01,Headland Exterior,"));
            Assert.Contains(rows, r => r.StartsWith("CONTORNO Agro Sul,Santa Rita,T2,Exterior,, "));
            Assert.Equal(new[] { "FLAGS Agro Sul,Boa Vista,Talhao 01,Pedra -46.998/-21.998", "FLAGS Agro Sul,Boa Vista,Talhao 01,Cupim -46.992/-21.992" }, rows.Where(r => r.StartsWith("FLAGS")));
            Assert.Equal(new[] { "CTL Agro Sul,Boa Vista,Talhao 01 -46.999/-21.999 -46.995/-21.997 -46.991/-21.991" }, rows.Where(r => r.StartsWith("CTL")));
        }

        // A field name the card refuses (over 20 characters) stops the export: the reason is shown and RETORNO.TXT says 0.
        [Fact]
        public void A_field_name_the_card_refuses_is_told_and_RETORNO_says_0()
        {
            string home = Child.NewFolder();
            string subst = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "subst"));
            var (code, log) = Child.Run(Child.Exe, "ExportaCartao " + home + " " + subst + " GS3_2630 \"Outro#Boa Vista#Talhao da Varzea Grande\"", home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("BOX  Erro durante a gravação do cartão! \n\nSystem.ArgumentOutOfRangeException: 'Name' is longer than 20 characters.", log);
            Assert.Contains("RETORNO 0", log);
        }
    }
}
