/*
 * Runs a small cleanup tool: the constructor sets up DPI awareness and font scaling, and the
 * Execute click handler checks that no "acad" process is running, asks for confirmation when
 * machine-wide options are ticked, then calls LimpaTemp followed by the LimpaRegistro and
 * LimpaPastas passes for each ticked box. Each pass records what it removed in _LApagados and what
 * failed in _LErros, and the click handler turns both lists into one summary message. The nested
 * DPI_Per_Monitor helper is driven from DefWndProc, which hands it every window message together
 * with SetUserFonts as the rescaling callback.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Limpeza_Perfil_AutoCAD
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Paths that could not be deleted, with the exception message appended for folders. It is
        /// cleared at the start of each Execute click, so the summary covers only that run.
        /// </summary>
        private List<string> _LErros = new List<string>();
        /// <summary>
        /// Registry keys and folders that were deleted during the current Execute click. Every
        /// cleanup helper except LimpaTemp adds to this list.
        /// </summary>
        private List<string> _LApagados = new List<string>();

        public Form1()
        {
            InitializeComponent();
            // The process-wide DPI mode is requested right after the controls are built, before
            // the window handle's messages start flowing through DefWndProc.
            DPI_Per_Monitor.TryEnableDPIAware(Form.ActiveForm);

            // On screens at least 1000 pixels tall, the form font is doubled: 6 × 2 gives a
            // 12-pixel font.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height >= 1000)
            {
                this.SetUserFonts(2, 2);
            }

        }

        protected override void DefWndProc(ref Message m)
        {
            // Every message passes through the helper first. On WM_DPICHANGED it may call
            // SetUserFonts with the new scale, and on WM_NCCREATE it enables title-bar scaling.
            // Default handling always runs afterward.
            DPI_Per_Monitor.Check_WM_DPICHANGED_WM_NCCREATE(SetUserFonts, m, this.Handle);
            base.DefWndProc(ref m);
        }

        private void SetUserFonts(float scaleFactorX, float scaleFactorY)
        {
            // The size is given in pixels rather than points, so it follows the scale factor
            // directly: a 1.5 scale gives a 9-pixel font. Only the X factor is used.
            this.Font = new System.Drawing.Font(this.Font.FontFamily, 6 * scaleFactorX, System.Drawing.GraphicsUnit.Pixel);
        }

        /// <summary>
        /// TIPO "USER" works under HKEY_CURRENT_USER and "MACHINE" under HKEY_LOCAL_MACHINE. Any
        /// other value does nothing. Each key in _REG is checked with OpenSubKey before
        /// DeleteSubKeyTree, so a missing key is skipped silently instead of throwing.
        /// </summary>
        private void LimpaRegistro(string TIPO)
        {
            string[] _REG = { @"SOFTWARE\Autodesk\AutoCAD" };

            switch (TIPO)
            {
                case "USER":
                    {
                        // Reads the UserName value first. Its text becomes the last segment of the
                        // per-user key that is deleted next, and nothing is deleted when the value
                        // is absent.
                        object R = Registry.GetValue(Registry.CurrentUser.ToString() + @"\Teltano", "UserName", null);

                        if (R != null)
                        {
                            RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Teltano\AgroCAD\" + R.ToString());

                            if (rk != null)
                            {
                                try
                                {
                                    Registry.CurrentUser.DeleteSubKeyTree(@"Teltano\AgroCAD\" + R.ToString());
                                    // The key's full name, as given by its ToString, is what
                                    // appears in the summary.
                                    _LApagados.Add(rk.ToString());
                                }
                                catch
                                {
                                    _LErros.Add(rk.ToString());
                                }
                            }

                        }

                        for (int i = 0; i < _REG.Length; i++)
                        {
                            try
                            {
                                if (Registry.CurrentUser.OpenSubKey(_REG[i]) != null)
                                {
                                    // Passing true makes a missing key throw. A key removed
                                    // between the check and this call therefore lands in _LErros
                                    // rather than being ignored.
                                    Registry.CurrentUser.DeleteSubKeyTree(_REG[i], true);
                                    _LApagados.Add(Registry.CurrentUser.ToString() + @"\" + _REG[i]);
                                }
                            }
                            catch
                            {
                                _LErros.Add(Registry.CurrentUser.ToString() + @"\" + _REG[i]);
                            }
                        }
                    }
                    break;

                case "MACHINE":
                    {
                        for (int i = 0; i < _REG.Length; i++)
                        {
                            // The Default view follows the process bitness, so a 32-bit build sees
                            // the redirected 32-bit branch of HKLM. Failures such as insufficient
                            // rights are caught below and recorded.
                            var localMachineView = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
                            try
                            {
                                if (localMachineView.OpenSubKey(_REG[i]) != null)
                                {
                                    localMachineView.DeleteSubKeyTree(_REG[i], true);
                                    _LApagados.Add(Registry.LocalMachine.ToString() + @"\" + _REG[i]);
                                }
                            }
                            catch (Exception)
                            {
                                _LErros.Add(Registry.LocalMachine.ToString() + @"\" + _REG[i]);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Deletes subfolders whose names start with any _GERAL prefix, compared
        /// case-insensitively. "USER" scans the Autodesk folder under roaming and local application
        /// data, "MACHINE" scans the one under common application data, and any other TIPO does
        /// nothing.
        /// </summary>
        private void LimpaPastas(string TIPO)
        {
            var _COMMON = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var _ROAM = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var _LOC = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);


            string[] _GERAL = { "AutoCAD", "ACAD", "C3D", "CIV3D" };


            switch (TIPO)
            {
                case "USER":
                    {
                        string[] _Pastas = { _ROAM + @"\Autodesk", _LOC + @"\Autodesk" };

                        foreach (string p in _Pastas)
                        {
                            // A base folder that does not exist is skipped without being recorded
                            // as an error.
                            if (!System.IO.Directory.Exists(p))
                            {
                                continue;
                            }

                            string[] _Subpastas = System.IO.Directory.GetDirectories(p);

                            if (_Subpastas.Length > 0)
                            {
                                DirectoryInfo _Dir = new DirectoryInfo(_Subpastas[0]);
                                // All entries in _Subpastas share one parent folder, so this offset cuts
                                // each full path down to its folder name; a folder named "AutoCAD
                                // 2024" then matches the prefix "AutoCAD" with case ignored.
                                int index = _Subpastas[0].IndexOf(_Dir.Name);

                                foreach (string pasta in _GERAL)
                                {
                                    // Example: the subfolder "CIV3D 2023" uppercases to "CIV3D
                                    // 2023" and matches only the prefix "CIV3D". Each subfolder is
                                    // tested against all four prefixes.
                                    string[] _retorno = Array.FindAll(_Subpastas, x => x.Substring(index).ToUpper().StartsWith(pasta.ToUpper()));

                                    foreach (string item in _retorno)
                                    {
                                        try
                                        {
                                            // The existence re-check skips entries that
                                            // disappeared after the listing was taken. Delete with
                                            // true removes the whole tree.
                                            if (System.IO.Directory.Exists(item))
                                            {
                                                System.IO.Directory.Delete(item, true);
                                                _LApagados.Add(item);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // The exception message is kept next to the path so
                                            // the summary shows why the deletion failed.
                                            _LErros.Add(item + " (" + ex.Message + ")");
                                        }
                                    }

                                }
                            }
                        }
                    }
                    break;

                case "MACHINE":
                    {
                        string[] _Pastas = { _COMMON + @"\Autodesk" };

                        foreach (string p in _Pastas)
                        {
                            if (!System.IO.Directory.Exists(p))
                            {
                                continue;
                            }

                            string[] _Subpastas = System.IO.Directory.GetDirectories(p);

                            if (_Subpastas.Length > 0)
                            {
                                DirectoryInfo _Dir = new DirectoryInfo(_Subpastas[0]);
                                int index = _Subpastas[0].IndexOf(_Dir.Name);

                                foreach (string pasta in _GERAL)
                                {

                                    // Same prefix match as the user pass, applied to the shared
                                    // application-data folder.
                                    string[] _retorno = Array.FindAll(_Subpastas, x => x.Substring(index).ToUpper().StartsWith(pasta.ToUpper()));

                                    foreach (string item in _retorno)
                                    {
                                        try
                                        {
                                            if (System.IO.Directory.Exists(item))
                                            {
                                                System.IO.Directory.Delete(item, true);
                                                _LApagados.Add(item);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ex.ToString();
                                            _LErros.Add(item + " (" + ex.Message + ")");
                                        }
                                    }

                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Empties the current user's temp folder, first the top-level files and then every
        /// subfolder with its contents. Locked or denied entries are skipped silently and never
        /// appear in either result list.
        /// </summary>
        private void LimpaTemp()
        {
            string _temp_path = System.IO.Path.GetTempPath();
            var files = System.IO.Directory.GetFiles(_temp_path);
            var directories = System.IO.Directory.GetDirectories(_temp_path);

            foreach (string file in files)
            {
                try
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);
                    fileInfo.Delete();
                }
                catch
                {
                }
            }

            foreach (string folder in directories)
            {
                try
                {
                    System.IO.DirectoryInfo folderInfo = new System.IO.DirectoryInfo(folder);
                    folderInfo.Delete(true);
                }
                catch
                {
                }
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Escape closes the form, with the result set to Cancel. Escape with a
            // modifier key held, and all other keys, go straight to default handling.
            if (ModifierKeys == Keys.None)
            {
                if (keyData == Keys.Escape)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Ends the whole application rather than only closing this form.
            Application.Exit();
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {

            // Only a process named "acad" is checked, not the other products' executables.
            if (Process.GetProcessesByName("acad").Length > 0)
            {
                // The loop repeats while the user keeps pressing Retry. After each dialog, the
                // process list is checked before the button choice, so if the process has closed,
                // cleanup proceeds even if Cancel was pressed. Cancel returns only when the
                // process is still running.
                DialogResult result = DialogResult.Retry; while (result == DialogResult.Retry)
                {
                    result = MessageBox.Show("AutoCAD / Civil 3D está aberto. Favor fechá-lo antes de executar a limpeza.", "Aplicativo aberto", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                    if (Process.GetProcessesByName("acad").Length == 0)
                    {
                        result = DialogResult.OK;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }


            }

            _LApagados.Clear();
            _LErros.Clear();

            // Defaults to Yes, so the confirmation question is asked only when a reinstall option
            // is ticked; answering No skips every step, including the temp cleanup.
            DialogResult R = DialogResult.Yes;

            // The non-short-circuit | evaluates both checkboxes, and the result is the same as
            // with ||.
            if (ckbRegInstall.Checked | ckbFolderInstall.Checked)
            {
                R = MessageBox.Show("Ao escolher as opções \"Limpeza para Reinstalação\", reforçamos que é obrigatória a desinstalação do AutoCAD/Civil 3D no Painel de Controle antes de fazer esta limpeza. Caso contrário, a limpeza inutilizará a sua instalação atual.\n\nVocê já realizou a desinstalação do software?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }

            if (R == DialogResult.Yes)
            {
                // Temp cleanup runs on every confirmed click, whatever boxes are ticked, and runs
                // before the profile and machine passes.
                LimpaTemp();

                if (ckbRegUser.Checked) { LimpaRegistro("USER"); }
                if (ckbFolderUser.Checked) { LimpaPastas("USER"); }

                if (ckbRegInstall.Checked) { LimpaRegistro("MACHINE"); }
                if (ckbFolderInstall.Checked) { LimpaPastas("MACHINE"); }

                string _apagados = string.Empty;
                if (_LApagados.Count > 0)
                {
                    _apagados = "FORAM APAGADOS: " + "\n";
                    foreach (string i in _LApagados)
                    {
                        _apagados = _apagados + "- " + i + "\n";
                    }
                    // Adds a blank line only when an error section will follow, so it separates
                    // the two lists.
                    if (_LErros.Count > 0)
                    {
                        _apagados = _apagados + "\n";
                    }

                }

                string _erros = string.Empty;
                if (_LErros.Count > 0)
                {
                    _erros = "NÃO FOI POSSÍVEL APAGAR: " + "\n";
                    foreach (string i in _LErros)
                    {
                        _erros = _erros + "- " + i + "\n";
                    }
                }

                string mensagem = "LIMPEZA CONCLUÍDA!";

                // When nothing was deleted and nothing failed, both parts are empty and only the
                // "LIMPEZA CONCLUÍDA!" header is shown.
                if (!string.IsNullOrEmpty(_apagados + _erros))
                {
                    mensagem = mensagem + "\n\n" + _apagados + _erros;
                }
                

                MessageBox.Show(mensagem);

            }


        }

        /// <summary>
        /// Handles process DPI awareness and per-window DPI messages. The static fields are shared
        /// by every form that forwards messages here.
        /// </summary>
        internal static class DPI_Per_Monitor
        {
            public static float MeanDPIprimary = 96.0f;
            /// <summary>
            /// Guards the read-and-set of isCurrentlyScaling so that a second WM_DPICHANGED
            /// arriving while the callback runs returns early.
            /// </summary>
            private static SemaphoreSlim semaphoreScale = new SemaphoreSlim(1, 1);
            /// <summary>
            /// The last packed DPI value handled, starting at -1 so the first WM_DPICHANGED always
            /// triggers the callback.
            /// </summary>
            private static int Oldscales = -1;
            private static bool isCurrentlyScaling = false;

            /// <summary>
            /// Windows message identifiers for non-client window creation and DPI change, matched
            /// in Check_WM_DPICHANGED_WM_NCCREATE.
            /// </summary>
            private const int WM_NCCREATE = 0x0081;
            private const int WM_DPICHANGED = 0x02E0;

            [DllImport("SHCore.dll")]
            private static extern bool SetProcessDpiAwareness(PROCESS_DPI_AWARENESS awareness);

            [DllImport("user32.dll", SetLastError = true)]
            private static extern bool SetProcessDPIAware();

            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool EnableNonClientDpiScaling(IntPtr hWnd);

            private enum PROCESS_DPI_AWARENESS
            {
                Process_DPI_Unaware = 0,
                Process_System_DPI_Aware = 1,
                Process_Per_Monitor_DPI_Aware = 2
            }
            internal delegate void VoidOfFloatFloatDelegate(float x, float y);

            /// <summary>
            /// Tries per-monitor awareness through SHCore first and falls back to system-wide
            /// awareness if that call throws, for example when the DLL or export is absent. Only an
            /// exception triggers the fallback; a false return does not. Any exception from the
            /// fallback is swallowed too.
            /// </summary>
            internal static void TryEnableDPIAware(Form form)
            {
                try
                {
                    SetProcessDpiAwareness(PROCESS_DPI_AWARENESS.Process_Per_Monitor_DPI_Aware);
                }
                catch
                {
                    try
                    {
                        SetProcessDPIAware();
                    }
                    catch
                    {

                    }
                }
            }

            internal static void Check_WM_DPICHANGED_WM_NCCREATE(VoidOfFloatFloatDelegate CallBackWithScale, Message m, IntPtr hwnd)
            {
                switch (m.Msg)
                {

                    case WM_DPICHANGED:

                        try
                        {
                            // The flag is copied and set while the semaphore is held, and the
                            // semaphore is released before the callback. The callback can then
                            // trigger nested messages without blocking on it.
                            semaphoreScale.Wait(2000);

                            bool _isCurrentlyScaling = isCurrentlyScaling;
                            isCurrentlyScaling = true;

                            semaphoreScale.Release();

                            if (_isCurrentlyScaling)
                            {
                                return;
                            }

                            // For this message, WParam packs the X DPI in the low 16 bits and the
                            // Y DPI in the high 16 bits. For example, 144 in both gives 144 / 96 =
                            // 1.5 for each axis.
                            int scales = (int)m.WParam;

                            if (Oldscales != scales)
                            {
                                float x = (scales & 0xFFFF) / 96f;
                                float y = (scales >> 16) / 96f;

                                CallBackWithScale(x, y);
                            }

                            // The flag is reset and the value stored under the semaphore again, so
                            // a later DPI change is processed and a repeat of the same value skips
                            // the callback.
                            semaphoreScale.Wait(2000);

                            Oldscales = scales;
                            isCurrentlyScaling = false;

                            semaphoreScale.Release();

                        }
                        catch
                        {

                        }
                        break;

                    case WM_NCCREATE:
                        try
                        {
                            // Called while the window is being created, so the title bar and
                            // borders scale with monitor DPI. Any failure is ignored.
                            EnableNonClientDpiScaling(hwnd);
                        }
                        catch
                        {

                        }
                        break;

                    default:
                        break;
                }

            }
        }

    }
}
