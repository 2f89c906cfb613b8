using BelviTia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Finds the files or folders of a folder whose names match a wildcard pattern (* and ?), with the
/// letter case rule of the options; platform default is case-insensitive on Windows only.
/// </summary>
internal static class FileSearch
{
    public static IEnumerable<FileInfo> GetFiles(DirectoryInfo dir, string pattern, SearchOptions options)
    {
        Regex match = ToRegex(pattern, options);
        SearchOption depth = options.Recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
        // Everything is listed, then filtered by name only, never by path. Recursive search
        // matches names at any depth.
        return dir.GetFiles("*", depth).Where(f => match.IsMatch(f.Name));
    }

    public static IEnumerable<DirectoryInfo> GetDirectories(DirectoryInfo dir, string pattern, SearchOptions options)
    {
        Regex match = ToRegex(pattern, options);
        SearchOption depth = options.Recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
        return dir.GetDirectories("*", depth).Where(d => match.IsMatch(d.Name));
    }

    /// <summary>
    /// Same as GetDirectories.
    /// </summary>
    public static IEnumerable<DirectoryInfo> Find(DirectoryInfo dir, string pattern, SearchOptions options)
    {
        return GetDirectories(dir, pattern, options);
    }

    /// <summary>
    /// Same as GetFiles.
    /// </summary>
    public static IEnumerable<FileInfo> c(DirectoryInfo dir, string pattern, SearchOptions options)
    {
        return GetFiles(dir, pattern, options);
    }

    private static Regex ToRegex(string pattern, SearchOptions options)
    {
        // Casing is ignored when asked for, or by default where the separator is a backslash.
        bool ignoreCase = options.Casing == MatchCasing.CaseInsensitive
            || (options.Casing == MatchCasing.PlatformDefault && Path.DirectorySeparatorChar == '\\');
        // Every other regex character is escaped and taken literally. "*.shp" becomes ^.*\.shp$
        // and "?" matches exactly one character.
        string expression = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
        return new Regex(expression, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
    }
}
