using System;
using System.IO;
using System.Windows.Forms;

namespace ImportaDados
{
    static class Program
    {
        /// <summary>Opens the import form; the first argument is the folder the shapefiles are written to (Form1._dirDados).</summary>
        [STAThread]
        static void Main(string[] args)
        {
            AGK_Translation_Loader.I18n.Load();
            Form1._dirDados = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "ImportaDados");
            Directory.CreateDirectory(Form1._dirDados);
            Application.Run(new Form1());
        }
    }
}
