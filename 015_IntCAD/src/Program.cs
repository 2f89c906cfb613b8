/*
 * Prepares and launches AutoCAD Civil 3D. GetAcadCurVerKey walks the current-user registry to the
 * active release key, writes two profile variables and stores the roaming and local root folders.
 * GetAcadLocation reuses that key path against the 64-bit machine hive to read the install folder.
 * Main copies two resource files into that folder's Resources directory and starts acad.exe with a
 * startup script, showing an error box and exiting with code 1 when the install cannot be found.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Principal;

namespace IntCAD
{
    class Program
    {
        /// <summary>
        /// Filled from RoamableRootFolder by GetAcadCurVerKey; localAppData is filled from
        /// LocalRootFolder the same way.
        /// </summary>
        static string appData = String.Empty;
        static string localAppData = String.Empty;

        /// <summary>
        /// Builds the key path in two hops: CurVer under AutoCAD names the release, and CurVer
        /// under that names the product entry, so values A then B give
        /// Software\Autodesk\AutoCAD\A\B.
        /// </summary>
        static string GetAcadCurVerKey()
        {
            RegistryKey hkcu = Registry.CurrentUser;
            var strKey = @"Software\Autodesk\AutoCAD\";

            using (RegistryKey OurKey = hkcu.OpenSubKey(strKey))
            {
                string strCurVer = OurKey.GetValue("CurVer")?.ToString();
                strKey = strKey + strCurVer;
                using (RegistryKey OurKey2 = hkcu.OpenSubKey(strKey))
                {
                    string strCurVer2 = OurKey2.GetValue("CurVer")?.ToString();
                    strKey = strKey + "\\" + strCurVer2;
                }
                // A failure to open or write the profile is swallowed so the root folders are
                // still read and the path still returned.
                try
                {
                    // Opened writable because the two variables below are written into this fixed
                    // profile's Variables key.
                    RegistryKey OurKeyProfile = hkcu.OpenSubKey(strKey + "\\Profiles\\<<C3D_Metric>>\\Variables", true);
                    OurKeyProfile.SetValue("SECURELOAD", "0");
                    OurKeyProfile.SetValue("LISPSYS", "1");
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }

                // Reopens the full release path to read the root folders; a missing value makes
                // ToString throw, which Main reports as not installed.
                using (RegistryKey OurKey2 = hkcu.OpenSubKey(strKey))
                {
                    appData = OurKey2.GetValue("RoamableRootFolder").ToString();
                    localAppData = OurKey2.GetValue("LocalRootFolder").ToString();
                    return strKey;
                }
            }
        }
        static string GetAcadLocation()
        {
            // The 64-bit view is used so the machine-wide keys resolve the same way whether this
            // process runs as 32-bit or 64-bit.
            RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            var strKey = GetAcadCurVerKey();

            using (RegistryKey OurKey = hklm.OpenSubKey(strKey))
            {
                return OurKey.GetValue("AcadLocation").ToString();
            }
        }
        static void Main(string[] args)
        {
            var acadLocation = String.Empty;

            try
            {
                try
                {
                    acadLocation = GetAcadLocation();
                }
                catch (Exception ex)
                {
                    // Any lookup failure is rethrown with the original message appended, so the
                    // outer handler shows both.
                    throw new Exception($"AutoCAD Civil 3D is not installed.\n\n{ex.Message}");
                }
                if (!String.IsNullOrEmpty(acadLocation))
                {
                    try
                    {
                        // The folder must exist before the copies; each copy overwrites an
                        // existing file.
                        if (!Directory.Exists(acadLocation + "\\Resources"))
                        {
                            Directory.CreateDirectory(acadLocation + "\\Resources");
                        }

                        if (System.IO.File.Exists(@"C:\Teltano\AgEngine\Resources\ddiExport.txt"))
                            System.IO.File.Copy(@"C:\Teltano\AgEngine\Resources\ddiExport.txt", acadLocation + @"\resources\ddiExport.txt", true);
                        if (System.IO.File.Exists(@"C:\Teltano\AgEngine\Resources\IsoUnitOfMeasure.xml"))
                            System.IO.File.Copy(@"C:\Teltano\AgEngine\Resources\IsoUnitOfMeasure.xml", acadLocation + @"\resources\IsoUnitOfMeasure.xml", true);
                    }
                    catch (Exception)
                    {
                    }

                    // With any argument, only the file copies run and the process exits without
                    // starting AutoCAD.
                    if (args.Length == 0)
                    {
                        // /ld loads AecBase.dbx, /product selects C3D and /b runs the script file
                        // once the drawing opens.
                        var pi = new ProcessStartInfo
                        {
                            UseShellExecute = true,
                            FileName = acadLocation + "\\acad.exe",
                            WindowStyle = ProcessWindowStyle.Normal,
                            Arguments = "/ld \"" + acadLocation + "\\AecBase.dbx\" /product \"C3D\" /b \"c:\\teltano\\agrocad\\temp\\intcad.scr\"",
                        };
                        try
                        {
                            Process.Start(pi);
                        }
                        catch
                        {
                            // Retries once without the shell; if that also throws, the outer
                            // handler shows the message and exits with 1.
                            pi.UseShellExecute = false;
                            Process.Start(pi);
                        }
                    }
                }
                else
                {
                    throw new Exception("AutoCAD Civil 3D is not installed.");
                }

                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }
    }
}
