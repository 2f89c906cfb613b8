using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs a job in a child process of its own, with HOME and TMPDIR pointed at fresh folders,
    /// since Mono reads both once per process (registry, application data and temp follow them).
    /// </summary>
    public static class Child
    {
        public static string Mono => "mono";

        /// <summary>This test assembly in its build folder (the runner shadow-copies it elsewhere).</summary>
        public static string Exe => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.exe");

        public static string NewFolder()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scratch", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Starts <paramref name="exe"/> under Mono with HOME=<paramref name="home"/> (HKLM and drive C inside it too),
        /// <paramref name="input"/> as its standard input; returns its exit code and output. Without <paramref name="iomap"/>
        /// Windows paths stay literal names (Mono's path mapping answers File.Exists false for the files it maps).</summary>
        public static (int code, string output) Run(string exe, string args, string home, string tmp = null, int timeoutMs = 120000, Action<Process> whileRunning = null, string input = null, bool iomap = true)
        {
            var psi = new ProcessStartInfo(Mono, "--debug \"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = input != null,
                WorkingDirectory = home,
            };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["TMPDIR"] = tmp ?? Path.Combine(home, "tmp");
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            psi.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, ".local", "share");
            if (iomap) psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            else psi.EnvironmentVariables.Remove("MONO_IOMAP");
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(home, ".mono", "registry");
            psi.EnvironmentVariables["ACAD_DRIVE_C"] = Path.Combine(home, "c");
            Directory.CreateDirectory(psi.EnvironmentVariables["TMPDIR"]);
            using (var p = Process.Start(psi))
            {
                var err = p.StandardError.ReadToEndAsync();
                var outp = p.StandardOutput.ReadToEndAsync();
                if (input != null) { p.StandardInput.Write(input); p.StandardInput.Close(); }
                whileRunning?.Invoke(p);
                if (!p.WaitForExit(timeoutMs)) { p.Kill(); throw new TimeoutException(exe + " " + args); }
                return (p.ExitCode, outp.Result + err.Result);
            }
        }

        /// <summary>README's setup step in <paramref name="home"/>: the AutoCAD stand-in's acad.exe installs 015's intcad.scr with
        /// the builds (bin/Debug) of the parts named.</summary>
        public static void SetupHost(string home, params string[] parts)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, root = Path.GetFullPath(Path.Combine(bin, "..", "..", ".."));
            var (code, output) = Run(Path.Combine(bin, "acad.exe"), "/setup \"" + Path.Combine(root, "015_IntCAD", "intcad.scr") + "\"" +
                string.Concat(parts.Select(p => " \"" + Path.Combine(root, p, "bin", "Debug") + "\"")), home);
            Xunit.Assert.True(code == 0, output);
        }

        /// <summary>Child entry: "Tests.exe NAME" runs the driver of that name in this fresh process.</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            var driver = typeof(Child).Assembly.GetTypes()
                .Select(t => t.GetMethod("Drive_" + args[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .First(m => m != null);
            return (int)driver.Invoke(null, new object[] { args.Skip(1).ToArray() });
        }

        /// <summary>While a modal box is up, closes each form other than <paramref name="main"/> and hands its text to <paramref name="seen"/>.</summary>
        public static System.Windows.Forms.Timer CloseDialogs(Form main, Action<string> seen)
        {
            var t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f == main) continue;
                    var message = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
                    seen(f.Text + "\n" + message + string.Join("\n", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            t.Start();
            return t;
        }
    }
}
