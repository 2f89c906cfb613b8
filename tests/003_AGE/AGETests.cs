using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class AGETests
    {
        // Child: the AutoCAD stand-in's command line in this process (so that message boxes are answered and printed),
        // running the installed intcad.scr and then the lines on standard input.
        static int Drive_AGEHost(string[] args)
        {
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text));
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        static string Host(string input)
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", ".."));
            var (setup, installed) = Child.Run(Path.Combine(bin, "acad.exe"), "/setup \"" + Path.Combine(root, "015_IntCAD", "intcad.scr") + "\" \"" + Path.Combine(root, "003_AGE", "bin", "Debug") + "\"", home);
            Assert.True(setup == 0, installed);
            var (code, output) = Child.Run(Child.Exe, "AGEHost", home, input: input);
            Assert.True(code == 0, output);
            return output;
        }

        // The add-in loads through intcad.scr (Initialize: licence start, options, texts) with all its commands; AGK-CON,
        // which needs no licence, joins the two segments that share an end into one polyline; GORPT stops at the login.
        [Fact]
        public void LoadsRunsAFreeCommandAndStopsALicensedOneAtTheLogin()
        {
            string output = Host("PLINE\n0,0\n10,0\n\nPLINE\n10,0\n10,5\n\nAGK-CON\nALL\n\nLIST\nALL\n\nGORPT\nQUIT\n");
            Assert.Contains("Loaded AGE: 115 commands.", output);
            Assert.Contains("Options Loaded.", output);
            string joined = output.Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None).Last();
            Assert.Contains("length  15.0000", joined);
            Assert.Contains("at point  X=   10.0000  Y=    5.0000", joined);
            string login = output.Substring(output.IndexOf("Command: GORPT"));
            Assert.Contains("Login failed", login);
            Assert.DoesNotContain("Select objects", login);
        }

        // GOCEN marks the centroid (AGE_CENTROID) of a closed outline: for this L shape the area's centre, which is
        // neither a vertex nor the centre of its vertices or of its box.
        [Fact]
        public void CentroidOfAnLShapedFieldIsTheAreaCentre()
        {
            string output = Host("PLINE\n0,0\n10,0\n10,2\n2,2\n2,10\n0,10\nC\nGOCEN\nALL\n\nLIST\nALL\n\nQUIT\n");
            string point = output.Split(new[] { "POINT  Layer" }, StringSplitOptions.None).Last();
            Assert.Contains("X=    3.2222  Y=    3.2222", point);
        }
    }
}
