/*
 * Declares a file-system abstraction covering attributes, opening and creating file streams, and
 * whole-file reads and writes of bytes, text and lines. It also covers creating, deleting, moving
 * and copying files and directories, the current directory, and existence and size checks. Further
 * members enumerate files, directories and entries with optional patterns and search options, and
 * split paths into their parts.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core
	{
		public interface IFileSystem
		{
			FileAttributes GetFileAttributes(string path);
			/// <summary>
			/// Takes the full attribute set to apply, unlike RemoveFileAttributes, which names the
			/// flags to take away.
			/// </summary>
			void SetFileAttributes(string path, FileAttributes fileAttributes);

			FileStream OpenRead(string path);
        	/// <summary>
        	/// Overload with explicit mode, access and share flags, using the same enums as the
        	/// FileStream constructor.
        	/// </summary>
        	FileStream Open(string path, FileMode mode, FileAccess access, FileShare share);
        	FileStream Open(string path, FileMode mode);

			FileStream CreateFile(string path);

			byte[] ReadAllBytes(string path);
			string ReadAllText(string path, System.Text.Encoding encoding);

			void WriteAllText(string path, string contents, System.Text.Encoding encoding);
			void WriteAllText(string path, string contents);
			void WriteAllBytes(string path, byte[] bytes);

			string[] ReadAllLines(string filePath);
        	void WriteAllLines(string filePath, string[] data);

			DirectoryInfo CreateDirectory(string path);

			void DeleteFile(string path);

			void DeleteDirectory(string path);
			void DeleteDirectory(string path, bool recursive);

			void Move(string sourceDirName, string destDirName);

			void MoveFile(string sourceFileName, string destFileName);

			void CopyFile(string sourceFilename, string destinationFilename, bool overwrite);
			void CopyFile(string sourceFilename, string destinationFilename);

			void CopyDirectory(string sourceDirectory, string destinationDirectory, bool recursive);

			string GetCurrentDirectory();
			void SetCurrentDirectory(string path);

			long GetFileSize(string path);

			bool FileExists(string path);

			bool DirectoryExists(string path);

			string[] GetFiles(string path);
			string[] GetFiles(string path, string searchPattern);
			/// <summary>
			/// The SearchOption chooses between the top directory only and all subdirectories.
			/// </summary>
			string[] GetFilesWithSearchOptions(string path, string searchPattern, SearchOption searchOption);
		    string[] GetFilesFromAllDirectories(string path);

		    string[] GetDirectories(string path);
			string[] GetDirectories(string path, string searchPattern);
		    /// <summary>
		    /// Same SearchOption choice as GetFilesWithSearchOptions, applied to directories.
		    /// </summary>
		    string[] GetDirectories(string path, string searchPattern, SearchOption searchOption);

		    string[] GetFileSystemEntries(string path);

			string GetFileNameWithoutExtension(string path);
			string GetFileName(string path);
			string GetDirectoryName(string path);
			string GetExtension(string path);


			void RemoveFileAttributes(string path, FileAttributes fileAttributes);

			/// <summary>
			/// Takes the file path and the extension to use and returns a string.
			/// </summary>
			string RenameFileExtension(string filePath, string newExtension);
			string GetDirectoryNameFromDirectoryPath(string sourceDirectoryPath);
			void DeleteDirectoryRecursively(string path);
		}
	}
