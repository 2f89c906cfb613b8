using System;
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
    }
}
