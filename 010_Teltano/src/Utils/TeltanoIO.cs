using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Teltano.Utils
{
    public static class TeltanoIO
    {
        /// <summary>
        /// Opens the address in the system's browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens a file or folder with the given program, or with the one the system gives it when program is empty.
        /// </summary>
        public static void OpenFileOrFolder(string path, string program = "")
        {
            if (string.IsNullOrEmpty(program))
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            else
                Process.Start(program, "\"" + path + "\"");
        }

        /// <summary>
        /// Runs a program; with wait, returns its exit code once it ends, else 0 once it started.
        /// </summary>
        public static int OpenEXE(string exe, string args, bool wait)
        {
            using (var process = Process.Start(new ProcessStartInfo(exe, args ?? "") { UseShellExecute = false }))
            {
                if (!wait)
                    return 0;
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// The encoding a file's byte order mark names (UTF-8, UTF-16, UTF-32); ASCII when it has none.
        /// </summary>
        public static Encoding GetEncoding(string filename)
        {
            using (var reader = new StreamReader(filename, Encoding.ASCII, true))
            {
                reader.Peek();
                return reader.CurrentEncoding;
            }
        }
    }

    public static class Assembly
    {
        /// <summary>
        /// True when running inside AgroCAD, i.e. loaded by the CAD host (its managed API "acmgd" is loaded).
        /// </summary>
        public static bool IsAgroCAD()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (string.Equals(assembly.GetName().Name, "acmgd", StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }
    }

    public static class Msg
    {
        /// <summary>
        /// Shows a message; button and icon are the names of a MessageBoxButtons and a MessageBoxIcon value ("OK", "Warning").
        /// </summary>
        public static System.Windows.Forms.DialogResult Alert(string text, string caption, string button, string icon)
        {
            var buttons = (System.Windows.Forms.MessageBoxButtons)Enum.Parse(typeof(System.Windows.Forms.MessageBoxButtons), button, true);
            var image = (System.Windows.Forms.MessageBoxIcon)Enum.Parse(typeof(System.Windows.Forms.MessageBoxIcon), icon, true);
            return System.Windows.Forms.MessageBox.Show(text, caption, buttons, image);
        }
    }
}
