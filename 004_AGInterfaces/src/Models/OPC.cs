/*
 * Runs an external OpsCenter executable in read or write mode and lists the shapefiles it reports
 * as imported. Read mode deletes the control file before launching, so a later GetImportedSHPs
 * call sees only what that run wrote. Each line of the control file is taken as a path relative to
 * the data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.Utils;

namespace AGInterfaces.Models
{
    internal class OPC
    {
        internal static string controlFile = Path.Combine(Utils._DataFolder, "OPC.txt");

        internal static List<string> GetImportedSHPs()
        {
            List<string> allImported = new List<string>();
            if (File.Exists(controlFile))
            {
                string[] lines = File.ReadAllLines(controlFile, Encoding.UTF8);

                foreach (string line in lines)
                {
                    // Each line is joined to the data folder as written; blank lines produce the
                    // folder path itself.
                    allImported.Add(Path.Combine(Utils._DataFolder, line));
                }
            }

            return allImported;
        }

        internal static int OpenEXE(string TIPO, string _defaultGS3Folder = null)
        {
            string args = null;

            // The mode letter is compared without regard to case; any other value returns -1 and
            // starts nothing.
            if (TIPO.Equals("r", StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(controlFile);
                args = "/r " + AGK_Translation_Loader.I18n.language;
            }
            else if (TIPO.Equals("w", StringComparison.OrdinalIgnoreCase))
            {
                // Write mode passes the interface language and the quoted folder; a null folder
                // gives an empty quoted argument.
                args = "/w " + AGK_Translation_Loader.I18n.language + " /a \"" + _defaultGS3Folder + "\"";
            }
            else
            {
                return -1;
            }

            // The executable's path is fixed, and whatever the launcher returns is passed straight
            // back to the caller.
            return Teltano.Utils.TeltanoIO.OpenEXE(@"C:\Teltano\AgroCAD\ADAPT\OpsCenter.exe", args, true);
        }
    }
}
