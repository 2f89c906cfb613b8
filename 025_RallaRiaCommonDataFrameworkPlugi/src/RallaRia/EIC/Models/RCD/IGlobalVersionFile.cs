namespace RallaRia.EIC.Models.RCD
{
    /// <summary>
    /// The card's Global.ver file, which is read, checked for compatibility and written.
    /// </summary>
    public interface IGlobalVersionFile
    {
        /// <summary>
        /// The full path to this Global.ver file.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// The major version specified in the Global.ver file.
        /// </summary>
        int Major { get; set; }

        /// <summary>
        /// The minor version specified in the Global.ver file.
        /// </summary>
        int Minor { get; set; }

        /// <summary>
        /// Determines if the version in the global.ver file is compatible.
        /// </summary>
        bool IsCompatible { get; }

        /// <summary>
        /// Determines if the Global.ver file exists on the card.
        /// </summary>
        bool Exists { get; }

        /// <summary>
        /// Parse the Global.ver file from disk.  This will also set the
        /// Major and Minor version if they were successfully parsed.
        /// </summary>
        /// <returns>True if the file was parsed successfully.  False if an exception was thrown.</returns>
        bool Read();

        /// <summary>
        /// Parse the Global.ver file from disk.  This will also set the
        /// Major and Minor version if they were successfully parsed.
        /// </summary>
        /// <param name="error">If the file was not parsed successfully this will contain the error message.</param>
        /// <returns>True if the file was parsed successfully.  False if an exception was thrown.</returns>
        bool Read(out string error);

        /// <summary>
        /// Checks if the revision numbers exist with the required structural
        /// element names.
        /// </summary>
        /// <returns>True if successful, otherwise false.</returns>
        bool Write();

        /// <summary>
        /// Checks if the revision numbers exist with the required structural
        /// element names.
        /// </summary>
        /// <returns>True if successful, otherwise false.</returns>
        bool Write(out string error);
    }
}
