using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Topology;
using Xunit;

namespace Tests
{
    // 008 writes a field (boundary, flag, and the GreenStar card's AB curve) into a card folder made by the test; 014 reads the
    // card back into shapefiles. Both run as their windows are used, each in a child process whose working folder holds the
    // program folders (C:\Teltano\... as names there: no MONO_IOMAP) and whose PATH has the SUBST stand-in.
    public class CardRoundTripTests
    {
        static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        static void Call(object o, string name) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>Shows the form, does the steps once it is up and closes it when its worker ends; message boxes (also the
        /// form's own while it is made) are told and closed.</summary>
        static void Run(Func<Form> make, Action<Form> steps)
        {
            Form form = null;
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    Console.WriteLine("BOX " + f.Text + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            closer.Start();
            form = make();
            ((BackgroundWorker)Get(form, "bgw")).RunWorkerCompleted += (s, e) => { Console.WriteLine("DONE " + e.Error?.ToString()); form.Close(); };
            form.Shown += (s, e) => steps(form);
            form.ShowDialog();
            closer.Stop();
        }

        // Child: a setup named S1 (an empty card's, as 026 writes it), the field's shapefiles in the data folder's
        // Cliente#Fazenda#T1, a GreenStar 3 card with one profile, and 008's window: the setup read, then the export.
        static int Drive_ExportaCartao(string[] args)
        {
            string home = args[0], data = Path.Combine(home, "data"), campo = Path.Combine(data, "Cliente#Fazenda#T1");
            Environment.SetEnvironmentVariable("PATH", args[1] + ":" + Environment.GetEnvironmentVariable("PATH"));
            var empty = RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories.GS3ModelFactory.Create(Path.Combine(home, "empty"), Guid.NewGuid(), true);
            empty.CreateSetupStream().Export();
            // Without MONO_IOMAP a Windows path is one name: the form lists the setups as the folders in the one named
            // "C:\...\Setups" and copies a setup from the one named "C:\...\Setups\S1".
            string setups = "C:\\Teltano\\AgroCAD\\JDPlugin\\Setups";
            Directory.CreateDirectory(Path.Combine(setups, "S1"));
            Directory.CreateDirectory(setups + "\\S1");
            File.Copy(Directory.GetFiles(Path.Combine(home, "empty"), "setup.fds", SearchOption.AllDirectories)[0], Path.Combine(setups + "\\S1", "setup.fds"));
            Directory.CreateDirectory(campo);
            var limite = new FeatureSet(FeatureType.Polygon);
            limite.AddFeature(new Polygon(new[] { new Coordinate(-47, -22), new Coordinate(-46.99, -22), new Coordinate(-46.99, -21.99), new Coordinate(-47, -21.99), new Coordinate(-47, -22) }));
            limite.SaveAs(Path.Combine(campo, "LIMITE.shp"), true);
            var bandeira = new FeatureSet(FeatureType.Point);
            bandeira.DataTable.Columns.Add("NOME", typeof(string));
            bandeira.AddFeature(new DotSpatial.Topology.Point(new Coordinate(-46.995, -21.995))).DataRow["NOME"] = "Rock";
            bandeira.SaveAs(Path.Combine(campo, "BANDEIRA.shp"), true);
            Directory.CreateDirectory(Path.Combine(home, "card", "GS3_2630", "Perfil1"));

            typeof(ExportaDados.frmExportar).GetField("_pathExport", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, data);
            AGK_Translation_Loader.I18n.Load();
            Run(() => new ExportaDados.frmExportar(), form =>
            {
                Console.WriteLine("TEXTS " + string.Join(" | ", new[] { form.Text }.Concat(new[] { "lbPasta", "btnExportar", "btnStop", "btnSair" }.Select(n => ((Control)Get(form, n)).Text))));
                ((TextBox)Get(form, "txtCaminho")).Text = Path.Combine(home, "card");
                ((ComboBox)Get(form, "cbxSetup")).SelectedItem = "S1";
                Call(form, "btnLer_Click");
                Call(form, "btnExportar_Click");
            });
            // The program names it <data>\RETORNO.TXT: without MONO_IOMAP, a file of that name beside the data folder.
            Console.WriteLine("RETORNO " + File.ReadAllText(data + "\\RETORNO.TXT").Trim());
            return 0;
        }

        // Child: 014's window on the card folder: the card read, its items listed, then imported as lines into args[1].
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
            return 0;
        }

        [Fact]
        public void Exports_a_field_to_a_card_and_reads_it_back_into_shapefiles()
        {
            string home = Child.NewFolder();
            string subst = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "subst"));
            var (code, log) = Child.Run(Child.Exe, "ExportaCartao " + home + " " + subst, home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("RETORNO 1", log);
            Assert.Contains("TEXTS Exportar Dados | Pasta: | Exportar | Interromper | Sair", log);
            // The headland offsets' unit (representations 14 and 162) is a length the representation system knows.
            AGK_Translation_Loader.I18n.Load();
            Assert.Equal("utLength", RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures[AGK_Translation_Loader.I18n.TXT("@JD_EXP_UNIDADE")].UnitType.DomainID);

            string shp = Path.Combine(home, "shp");
            (code, log) = Child.Run(Child.Exe, "ImportaCartao " + Path.Combine(home, "card") + " " + shp, home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("PROGRESS Lendo vértices - Curvas AB", log);
            var files = Directory.GetFiles(shp, "*.shp").Select(Path.GetFileName).ToList();
            var contorno = FeatureSet.Open(Path.Combine(shp, files.First(f => f.StartsWith("CONTORNO_"))));
            Assert.Equal("T1", contorno.Features[0].DataRow["TALHAO"]);
            Assert.Equal(5, contorno.Features[0].Coordinates.Count);
            var flags = FeatureSet.Open(Path.Combine(shp, files.First(f => f.StartsWith("FLAGS_"))));
            Assert.Equal("Rock", flags.Features[0].DataRow["FLAG"]);
            Assert.Contains(files, f => f.StartsWith("CTL_") && f.EndsWith("_LINHA.shp"));
        }
    }
}
