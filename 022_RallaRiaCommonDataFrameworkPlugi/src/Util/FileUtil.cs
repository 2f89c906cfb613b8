/*
 * Static file helpers. One reads a whole file into a byte array through StreamUtil; the others
 * delete or inspect files through the shared FileSystem.Current, so that class's path cleaning
 * applies to them.
 */
using System;
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Util
{
    public static class FileUtil
    {
        public static byte[] ReadFromFile(string filePath)
        {
            // Null or empty paths raise ArgumentException before any stream is opened.
            if (String.IsNullOrEmpty(filePath)) throw new ArgumentException("filePath");

            using (Stream fileStream = CreateReadFileStream(filePath))
            {
                // 32768 is only the size of the read buffer; the returned array grows to the
                // file's full length.
                return StreamUtil.ReadBytesFully(fileStream, 32768);
            }
        }

        public static Boolean AreSamePaths(string filePath1, string filePath2)
        {
            return DirUtil.AreSamePaths(filePath1, filePath2);
        }

        public static void DeleteIfExists(string filePath)
        {
            if (FileSystem.Current.FileExists(filePath))
            {
                FileSystem.Current.DeleteFile(filePath);
            }
        }

        public static void SafeDeleteIfExists(string filePath)
        {
            // Any failure during the existence check or the delete is swallowed, so callers never
            // receive an exception.
            try
            {
                DeleteIfExists(filePath);
            }
            catch (Exception) 
            {
                // No need to do anything
            }
        }

        public static string GetFolderName(string filePath)
        {
            if (FileSystem.Current.FileExists(filePath))
            {
                // Returns the name of the folder that holds an existing file, so "C:\a\b\f.txt"
                // gives "b"; a missing file gives "".
                var dirPath = Path.GetDirectoryName(filePath);
                if (dirPath != null)
                {
                    var folders = dirPath.Split(Path.DirectorySeparatorChar);
                    if (folders.Length > 0)
                        return folders[folders.Length-1];
                }
            }
            return "";
        }

        private static FileStream CreateReadFileStream(string fileName)
        {
            // FileShare.Read lets other readers open the file at the same time but blocks writers.
            return new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
