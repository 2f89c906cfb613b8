using System;
using System.Windows.Forms;

namespace Seeding_Cleaner {
    static class Program {
        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main() {
            AGK_Translation_Loader.I18n.Load();
            Application.Run(new SeedOpCleaner());
        }
    }
}
