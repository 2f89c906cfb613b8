using System;
using System.Windows.Forms;

namespace Limpeza_Perfil_AutoCAD
{
    static class Program
    {
        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
