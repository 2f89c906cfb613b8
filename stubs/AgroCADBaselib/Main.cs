// Stand-in for AgroCADBaselib, the licence and session client (its server can't be had).
// It always refuses: no session is ever opened, login fails with its message, the server calls answer nothing.
using System.Windows.Forms;
using AgroCADBaselib.Configuration;

namespace AgroCADBaselib
{
    public static class Main
    {
        public const string LoginFailed = "Login failed: the licence server can't be reached.";

        private static Configuration.Configuration.LocalConfig local;
        private static Configuration.Configuration.ServerConfig server;
        private static Configuration.Configuration.LogConfig log;
        private static string language = "pt";
        private static int sessionLevel;

        /// <summary>The session text; null, since no session is ever opened.</summary>
        public static string ReadSessionFile() => null;

        /// <summary>Asks for a login, which fails with its message.</summary>
        public static void EnableLogin()
        {
            MessageBox.Show(LoginFailed, "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ConfigureLocal(Configuration.Configuration.LocalConfig config) => local = config;
        public static void ConfigureServer(Configuration.Configuration.ServerConfig config) => server = config;
        public static void ConfigureRemoteLog(Configuration.Configuration.LogConfig config) => log = config;
        public static void StartService() { }
        public static void OnClose() { }
        public static void SetSessionLevel(int level) => sessionLevel = level;
        public static void SetLanguage(string lang) => language = lang;

        /// <summary>Asks whether to release the licence.</summary>
        public static Form LogoutDialog()
        {
            var form = new Form { Text = "Logout", Name = "LogoutForm" };
            var yes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Dock = DockStyle.Left };
            var no = new Button { Text = "No", DialogResult = DialogResult.No, Dock = DockStyle.Right };
            form.Controls.Add(yes);
            form.Controls.Add(no);
            form.AcceptButton = yes;
            form.CancelButton = no;
            return form;
        }

        public static int GetLicenseType() => LicenseType.NONE;
        public static void SessionLogout() { }
        public static void SessionReleaseLicense() { }

        /// <summary>The client for the licence server's calls; it holds no session.</summary>
        public static HttpCli GetHttpCli() => new HttpCli();
    }

    /// <summary>Client of the licence server; without a session every call is refused.</summary>
    public class HttpCli
    {
    }

    public static class LicenseType
    {
        public const int NONE = 0, ONLINE = 1, OFFLINE = 2;

        public static string GetName(int type)
        {
            switch (type)
            {
                case ONLINE: return "ONLINE";
                case OFFLINE: return "OFFLINE";
                default: return "NONE";
            }
        }
    }
}
