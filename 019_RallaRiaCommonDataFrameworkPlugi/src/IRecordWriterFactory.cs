namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    /// <summary>
    /// Creates record writers, one for each output file path.
    /// </summary>
    public interface IRecordWriterFactory
    {
        #region Interface Methods

        /// <summary>
        /// Creates an instance of the protobuf writer to work with.
        /// </summary>
        /// <param name="filePath">The path of the file to which to write.</param>
        /// <returns>An instance of the protobuf writer to work with.</returns>
        IRecordWriter ProtobufWriter(string filePath);

        #endregion Interface Methods
    }
}
