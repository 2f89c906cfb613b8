using System;
using System.Windows.Forms;

namespace AGInterfaces
{
    /// <summary>
    /// Folder choice dialog: starts at InputPath, gives the chosen folder in ResultPath.
    /// ShowDialog returns true when a folder was chosen and null when the user cancelled.
    /// </summary>
    internal class FolderPicker
    {
        public string Title { get; set; }
        public string InputPath { get; set; }
        public string ResultPath { get; private set; }

        public bool? ShowDialog(IntPtr owner, bool throwOnError = false)
        {
            using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = InputPath, ShowNewFolderButton = true })
            {
                DialogResult result = owner == IntPtr.Zero ? dialog.ShowDialog() : dialog.ShowDialog(Control.FromHandle(owner));
                if (result != DialogResult.OK)
                    return null;
                ResultPath = dialog.SelectedPath;
                return true;
            }
        }
    }
}
