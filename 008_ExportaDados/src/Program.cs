using System;
using System.Windows.Forms;

namespace ExportaDados
{
    static class Program
    {
        /// <summary>Opens the export form; the first argument is the folder of the data to export (frmExportar._pathExport).</summary>
        [STAThread]
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += External_DLLs.MyResolveEventHandler;
            AGK_Translation_Loader.I18n.Load();
            if (args.Length > 0) frmExportar._pathExport = args[0];
            Application.Run(new frmExportar());
        }
    }
}
