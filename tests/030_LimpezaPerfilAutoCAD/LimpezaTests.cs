using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class LimpezaTests
    {
        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null and this
        /// throw a NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        // Child (HOME and TMPDIR are fresh folders): user registry and user folders ticked, Execute clicked.
        static int Drive_Limpeza(string[] args)
        {
            string roam = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Of these three folders only Inventor must survive Execute.
            Directory.CreateDirectory(Path.Combine(roam, "Autodesk", "AutoCAD 2024"));
            Directory.CreateDirectory(Path.Combine(roam, "Autodesk", "C3D 2024"));
            Directory.CreateDirectory(Path.Combine(roam, "Autodesk", "Inventor"));
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "old.tmp"), "x");
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Autodesk\AutoCAD\R24.3").SetValue("CurVer", "x");

            var form = new Limpeza_Perfil_AutoCAD.Form1();
            form.Show();
            Field<CheckBox>(form, "ckbRegUser").Checked = true;
            Field<CheckBox>(form, "ckbFolderUser").Checked = true;
            Child.CloseDialogs(form, text => Console.WriteLine("BOX: " + text));
            Field<Button>(form, "btnExecute").PerformClick();

            Console.WriteLine("LEFT: " + string.Join(",", Directory.GetDirectories(Path.Combine(roam, "Autodesk"))));
            Console.WriteLine("TEMP: " + Directory.GetFiles(Path.GetTempPath()).Length);
            // Checks the whole AutoCAD key, so removing only R24.3 would fail this.
            Console.WriteLine("REG: " + (Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Autodesk\AutoCAD") != null));
            return 0;
        }

        [Fact]
        public void ExecuteCleansUserFoldersRegistryAndTemp()
        {
            string home = Child.NewFolder();
            var (code, output) = Child.Run(Child.Exe, "Limpeza", home);
            Assert.True(code == 0, output);
            Assert.Contains("LIMPEZA CONCLU", output);
            Assert.Contains("AutoCAD 2024", output);
            // The other two folder names hold a space that \S* cannot cross, and \s must follow,
            // so Inventor has to be the only folder left.
            Assert.Matches(@"LEFT: \S*Inventor\s", output);
            Assert.Contains("TEMP: 0", output);
            Assert.Contains("REG: False", output);
        }
    }
}
