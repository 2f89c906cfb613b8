using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class IntCADTests
    {
        // Child: runs IntCAD's own Main; the error box is answered and its text printed.
        static int Drive_IntCAD(string[] args)
        {
            var main = Assembly.Load("IntCAD").GetType("IntCAD.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text));
            main.Invoke(null, new object[] { args });
            return 0;
        }

        [Fact]
        public void WithoutAutoCADRegistryKeysShowsErrorAndExitsOne()
        {
            string home = Child.NewFolder();
            var (code, output) = Child.Run(Child.Exe, "IntCAD", home);
            Assert.Equal(1, code);
            Assert.Contains("ERROR", output);
            Assert.Contains("AutoCAD Civil 3D is not installed", output);
        }

        // The README's setup step (the stand-in's installer part), then IntCAD alone: it finds the host through the registry
        // and starts it with intcad.scr; the host runs the script, then the lines typed on its standard input.
        [Fact]
        public void StartsTheHostWithItsScriptAndTheHostRunsTypedCommands()
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", ".."));
            Child.SetupHost(home, Directory.GetDirectories(root).Where(d => Directory.Exists(Path.Combine(d, "bin", "Debug"))).Select(Path.GetFileName).ToArray());

            var (code, output) = Child.Run(Path.Combine(bin, "IntCAD.exe"), "", home, input: "PLINE\n0,0\n100,0\n100,50\nC\nLIST\nQUIT\n");
            Assert.True(code == 0, output);
            Assert.Contains(@"Command: NETLOAD c:\teltano\agrocad\dlls\AGE.dll", output);
            Assert.Contains("LWPOLYLINE  Layer: \"0\"", output);
            Assert.Contains("area   2500.0000", output);
            Assert.Contains("perimeter  261.8034", output);
            Assert.Contains("at point  X=  100.0000  Y=   50.0000  Z=    0.0000", output);
        }
    }
}
