using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    // SM_Converter (003's SME) behind 004's own checks: a root\farm\plot shapefile tree in its folder (the debug folder
    // it prefers when it exists), a setup under CONFIG\RallaRia\Setups and bin/Plugins in DLLs\Plugins. Convert reads the
    // plot's line into a field; loading the GS4_4600 plug-in before JD_EXPORT, the plug-in refuses its licence, and the
    // converter reports the export failed, with no card written.
    public class SMConverterTests
    {
        static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static int Drive_SMConvert(string[] args)
        {
            foreach (var type in new[] { typeof(AGInterfaces.EXPORT).Assembly.GetType("AGInterfaces.Licensing"), typeof(Teltano.FieldData.Field).Assembly.GetType("Teltano.FieldData.Licensing"),
                typeof(Teltano.Shapefile.Writer).Assembly.GetType("Teltano.Shapefile.Licensing") })
                type.GetProperty("authorized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            string root = @"F:\DEV TESTS\SÃO RENLEREL\SHPS", plot = Path.Combine(root, "Farm1", "T1"), basePath = @"C:\Teltano\AgEngine";
            Directory.CreateDirectory(plot);
            var fs = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.LineString) { EPSG = 4326 };
            fs.Features.Add(new Teltano.GeoAPI.Line { Points = ISOXMLTests.Square(-47, -22, 0.01) });
            if (!Teltano.Shapefile.Writer.SaveAsSHP(fs, Path.Combine(plot, "T1_3m.shp"), 4326)) return 2;
            foreach (var setups in new[] { Path.Combine(basePath + @"\CONFIG\RallaRia\Setups", "COLHEITA"), Path.Combine(Path.Combine(basePath, @"CONFIG\RallaRia\Setups"), "COLHEITA") })
            {
                Directory.CreateDirectory(setups);
                File.WriteAllText(Path.Combine(setups, "setup.fds"), "<Setup/>");
            }
            Directory.CreateDirectory(Path.Combine(Path.Combine(basePath, @"CONFIG\RallaRia\Default\GS3_2630"), @"AgroCAD\RCD\EIC"));
            var plugins = Path.Combine(basePath, @"DLLs\Plugins");
            Directory.CreateDirectory(plugins);
            foreach (var file in Directory.GetFiles(ISOXMLTests.PluginFolder()))
                File.Copy(file, Path.Combine(plugins, Path.GetFileName(file)));

            var form = new AGInterfaces.CONVERTERS.SM_Converter("secret", 4326);
            var closer = Child.CloseDialogs(form, text => Console.WriteLine("BOX " + text.Replace('\n', ' ')));
            form.Shown += (s, e) =>
            {
                ((CheckBox)Get(form, "ckb15m")).Checked = false;
                ((ListBox)Get(form, "lbFolders")).SelectedIndex = 0;
                ((Button)Get(form, "btnCONVERT")).PerformClick();
                form.Close();
            };
            form.ShowDialog();
            Console.WriteLine("FILES " + string.Join("|", Directory.GetFileSystemEntries(root, "*", SearchOption.AllDirectories)));
            // ExportJD's first step, the plug-in load, is made again to print the refusal.
            try { form.GetType().GetMethod("LoadAdaptPluginToMemory", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new[] { Enum.Parse(form.GetType().Assembly.GetType("AGInterfaces.Models.ADAPT+PluginFormat"), "GS4_4600") }); }
            catch (TargetInvocationException e) { Console.WriteLine("REFUSED " + e.GetBaseException().Message); }
            Console.Out.Flush();
            // Mono's WinForms may crash in a control finalizer at exit; the results are out.
            Environment.Exit(0);
            return 0;
        }

        [Fact]
        public void Converter_reads_the_plot_tree_and_stops_at_the_plugin_licence()
        {
            string home = Child.NewFolder();
            // Mono's WinForms may still crash in a finalizer as the child exits: the printed results are checked, not the exit code.
            var (_, log) = Child.Run(Child.Exe, "SMConvert", home, iomap: false);
            Assert.Contains("REFUSED Plugin.Initialize() must be called using your application id.", log);
            Assert.Contains("@JD_EXP_Erro_EXPORT  Plugin.Initialize() must be called using your application id.", log);
            Assert.DoesNotContain("vazios ou não encontrados", log);
            Assert.Contains("FILES ", log);
            Assert.DoesNotContain("Gen4", log);
            Assert.DoesNotContain("GS3_2630", log);
        }
    }
}
