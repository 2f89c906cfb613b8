using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    /// <summary>Commands the host test loads: the ribbon's three update panels (Portuguese ids) that AGKUPDATEON/OFF/PND
    /// switch, and what the test reads back (the panels' state, the culture of MELROVAN's texts).</summary>
    public class MelrovanTestCommands
    {
        static readonly string[] Panels = { "RBNU_242_9BCAF", "RBNU_242_E2789", "RBNU_242_AD399" };

        [CommandMethod("TESTRIBBON")]
        public void Ribbon()
        {
            var tab = new RibbonTab { Id = "AGROCAD" };
            foreach (var id in Panels) tab.Panels.Add(new RibbonPanel { Id = id });
            ComponentManager.Ribbon.Tabs.Add(tab);
        }

        [CommandMethod("TESTPANELS")]
        public void PanelStates()
        {
            foreach (var id in Panels)
            {
                var p = ComponentManager.Ribbon.FindPanel(id, false);
                object c = p.CustomPanelBackground?.GetType().GetProperty("Color").GetValue(p.CustomPanelBackground);
                string rgb = c == null ? "-" : string.Join(",", new[] { "R", "G", "B" }.Select(f => c.GetType().GetField(f).GetValue(c)));
                Console.WriteLine("PANEL " + id + " " + (p.IsVisible ? "shown" : "hidden") + " " + rgb);
            }
        }

        [CommandMethod("TESTLANG")]
        public void Language()
        {
            var program = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "MELROVAN").GetType("MELROVAN.Program");
            Console.WriteLine("LANG " + program.GetField("myCulture").GetValue(null));
        }
    }

    public class MelrovanTests
    {
        // Child: the host as intcad.scr starts it (after the setup step), fed the lines of args[0]; boxes are answered.
        static int Drive_MelrovanHost(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text.Replace("\n", " ")));
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        [Fact]
        public void HostLoadsMelrovanAfterAgeAndRunsItsCoreCommands()
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "003_AGE", "040_MELROVAN");
            Directory.CreateDirectory(Path.Combine(home, "d:", "estudos"));
            string input = string.Join("\n", new[]
            {
                "UUID", "(setq A AGKUUID)",
                "PLINE 0,0 100,0 100,50", "", "TestMe2", "100,25", "", "PDF", "ALL", "", "SMONITOR", "POINT 50,1", "XMONITOR", "POINT 50,2",
                "CreateText", "LIST",
                "NETLOAD " + Path.Combine(bin, "Tests.exe"), "TESTRIBBON",
                "AGKUPDATEON", "TESTPANELS", "(setq #AGKMENULANG_ \"pt-BR\")",
                "AGKUPDATEON", "TESTPANELS", "AGKUPDATEPND", "TESTPANELS", "AGKUPDATEOFF", "TESTPANELS",
                "idiomac", "en-US", "TESTLANG", "AGKDNETLOADLANG", "TESTLANG",
                "CriaEvento", "CriaEvento", "QUIT", "",
            });
            File.WriteAllText(Path.Combine(home, "input.txt"), input);
            var (code, output) = Child.Run(Child.Exe, "MelrovanHost input.txt", home);
            Assert.True(code == 0, output);
            // Loaded after AGE; its start goes on past the licence, which the stand-in refuses, to the texts.
            var load = Regex.Match(output, @"Loaded AGE: \d+ commands\.[\s\S]*Loaded MELROVAN: 138 commands\.\nEngine License Initialized\.");
            Assert.True(load.Success, output);
            Assert.Matches(@"Command: \(setq A AGKUUID\)\n""[0-9a-f]{8}(-[0-9a-f]{4}){3}-[0-9a-f]{12}""", output);
            Assert.Contains("Selecione a curva: : \n(100,25,0)", output);
            Assert.Contains("Text Hello, World.", output);
            // PDF: a page as wide as the polylines' extents and 200 higher, written where the command says.
            string pdf = File.ReadAllText(Path.Combine(home, "d:", "estudos", "HelloWorld.pdf"));
            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("/MediaBox[0 0 100 250]", pdf);
            // The ribbon: without the menu language no panel changes; then one panel shown in its state's colour.
            Assert.Equal(new[]
            {
                "PANEL RBNU_242_9BCAF shown -", "PANEL RBNU_242_E2789 shown -", "PANEL RBNU_242_AD399 shown -",
                "PANEL RBNU_242_9BCAF shown 174,31,36", "PANEL RBNU_242_E2789 hidden -", "PANEL RBNU_242_AD399 hidden -",
                "PANEL RBNU_242_9BCAF hidden 174,31,36", "PANEL RBNU_242_E2789 shown 200,200,200", "PANEL RBNU_242_AD399 hidden -",
                "PANEL RBNU_242_9BCAF hidden 174,31,36", "PANEL RBNU_242_E2789 hidden 200,200,200", "PANEL RBNU_242_AD399 shown 0,160,0",
            }, Regex.Matches(output, "PANEL .*").Cast<Match>().Select(m => m.Value));
            // idiomac only keeps the language; AGKDNETLOADLANG makes it the texts' culture.
            var langs = Regex.Matches(output, "LANG (.*)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.NotEqual("en-US", langs[0]);
            Assert.Equal("en-US", langs[1]);
            // Each CriaEvento adds a handler to the host's quit.
            Assert.Equal(2, Regex.Matches(output, @"\*\* Captura de evento de saída\.\.\.").Count);
            // SMONITOR: the curve under the point typed gets a tooltip; after XMONITOR, no more.
            int on = output.IndexOf("Command: SMONITOR"), off = output.IndexOf("Command: XMONITOR");
            Assert.Matches(@"50,1\s+Tooltip: \S", output.Substring(on, off - on));
            Assert.DoesNotContain("Tooltip", output.Substring(off));
            Assert.DoesNotContain("Exception in command", output);
        }
    }
}
