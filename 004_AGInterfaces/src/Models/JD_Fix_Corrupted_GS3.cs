/*
 * Finds .fdl files under every folder named "Documentation" that fail to read as XML, and deletes
 * the folders holding them. SearchCorruptedFdlFiles checks each candidate file with IsXmlOk and
 * returns the failures. That list can then go to DeleteFoldersWithFiles, which removes each file's
 * parent folder with everything in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Teltano.Utils;

namespace AGInterfaces.Models
{
    internal static class JD_Fix_Corrupted_GS3
    {
        internal static List<string> SearchCorruptedFdlFiles(string selectedFolder)
        {
            List<string> list_of_corrupted_files = new List<string>();
            // Matches folders named "Documentation" at any depth. Only .fdl files directly inside
            // each immediate subfolder are checked, not files in the Documentation folder itself
            // or deeper down.
            string[] documentationDirs = Directory.GetDirectories(selectedFolder, "Documentation", SearchOption.AllDirectories);
            foreach (string documentationDir in documentationDirs)
            {
                string[] shapeLibraryDirs = Directory.GetDirectories(documentationDir);
                foreach (string shapeLibraryDir in shapeLibraryDirs)
                {
                    string[] fileNames = Directory.GetFiles(shapeLibraryDir, "*.fdl");
                    foreach (string fileName in fileNames)
                    {
                        if (!IsXmlOk(fileName))
                        {
                            list_of_corrupted_files.Add(fileName);
                        }
                    }
                }
            }
            return list_of_corrupted_files;
        }

        /// <summary>
        /// Reads the whole file node by node and reports whether that finished. Malformed XML, a
        /// missing or locked file, or any other exception gives false. With the resolver set to
        /// null, no external resources are fetched while reading.
        /// </summary>
        internal static bool IsXmlOk(string file)
        {
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(file);
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;
                while (reader.Read())
                {
                    // just loop through whole file
                    if (!reader.CanResolveEntity)
                    {
                        return false;
                    }
                }
            }
            catch (XmlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The reader is still null when the constructor threw, so there is nothing to
                // close.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return true;
        }

        internal static void DeleteFoldersWithFiles(List<string> LFiles)
        {
            foreach (string file in LFiles)
            {
                FileInfo f = new FileInfo(file);
                DirectoryInfo dir = f.Directory;
                // Several bad files can share one folder; the Exists check skips a folder already
                // removed for an earlier file.
                if (dir.Exists)
                {
                    // Recursive delete removes the whole folder, including any sound files next to
                    // the bad one.
                    dir.Delete(true);
                }
            }
        }
    }
}
