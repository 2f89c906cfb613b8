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

        /// <summary>Shows the form, does the steps once it is up and closes it when its worker ends; message boxes are told and closed.</summary>
        static void Run(Form form, Action steps)
        {
            ((BackgroundWorker)Get(form, "bgw")).RunWorkerCompleted += (s, e) => { Console.WriteLine("DONE " + e.Error); form.Close(); };
            form.Shown += (s, e) => steps();
            using (Child.CloseDialogs(form, text => Console.WriteLine("BOX " + text.Replace('\n', ' '))))
                form.ShowDialog();
        }

        // Child: a setup named S1 (an empty card's, as 026 writes it), the field's shapefiles in the data folder's
        // Cliente#Fazenda#T1, and 008's window: the setup read, then the export.
        static int Drive_ExportaCartao(string[] args)
        {
            string home = args[0], data = Path.Combine(home, "data"), campo = Path.Combine(data, "Cliente#Fazenda#T1");
            Environment.SetEnvironmentVariable("PATH", args[1] + ":" + Environment.GetEnvironmentVariable("PATH"));
            var empty = RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories.GS3ModelFactory.Create(Path.Combine(home, "empty"), Guid.NewGuid(), true);
            empty.CreateSetupStream().Export();
            Directory.CreateDirectory("C:\\Teltano\\AgroCAD\\JDPlugin\\Setups\\S1");
            File.Copy(Directory.GetFiles(Path.Combine(home, "empty"), "setup.fds", SearchOption.AllDirectories)[0], "C:\\Teltano\\AgroCAD\\JDPlugin\\Setups\\S1\\setup.fds");
            Directory.CreateDirectory(campo);
            var limite = new FeatureSet(FeatureType.Polygon);
            limite.AddFeature(new Polygon(new[] { new Coordinate(-47, -22), new Coordinate(-46.99, -22), new Coordinate(-46.99, -21.99), new Coordinate(-47, -21.99), new Coordinate(-47, -22) }));
            limite.SaveAs(Path.Combine(campo, "LIMITE.shp"), true);
            var bandeira = new FeatureSet(FeatureType.Point);
            bandeira.DataTable.Columns.Add("NOME", typeof(string));
            bandeira.AddFeature(new DotSpatial.Topology.Point(new Coordinate(-46.995, -21.995))).DataRow["NOME"] = "Rock";
            bandeira.SaveAs(Path.Combine(campo, "BANDEIRA.shp"), true);
            Directory.CreateDirectory(Path.Combine(home, "card"));

            typeof(ExportaDados.frmExportar).GetField("_pathExport", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, data);
            var form = new ExportaDados.frmExportar();
            ((TextBox)Get(form, "txtCaminho")).Text = Path.Combine(home, "card");
            Run(form, () =>
            {
                ((ComboBox)Get(form, "cbxSetup")).SelectedItem = "S1";
                Call(form, "btnLer_Click");
                Call(form, "btnExportar_Click");
            });
            Console.WriteLine("RETORNO " + File.ReadAllText(Path.Combine(data, "RETORNO.TXT")).Trim());
            return 0;
        }

        // Child: 014's window on the card folder: the card read, its items listed, then imported as lines into args[1].
        static int Drive_ImportaCartao(string[] args)
        {
            typeof(ImportaDados.Form1).GetField("_dirDados", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, args[1]);
            Directory.CreateDirectory(args[1]);
            var form = new ImportaDados.Form1();
            ((TextBox)Get(form, "txtCaminho")).Text = args[0];
            Run(form, () =>
            {
                Call(form, "btnLer_Click");
                Console.WriteLine("ITEMS " + string.Join("|", ((ListBox)Get(form, "lsbPexportar")).Items.Cast<object>()));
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

            string shp = Path.Combine(home, "shp");
            (code, log) = Child.Run(Child.Exe, "ImportaCartao " + Path.Combine(home, "card") + " " + shp, home, iomap: false);
            Assert.True(code == 0, log);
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
