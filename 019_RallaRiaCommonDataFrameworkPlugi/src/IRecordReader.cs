using System;
using System.Collections.Generic;

using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    /// <summary>
    /// Reads records from card files and releases its resources when disposed.
    /// </summary>
    public interface IRecordReader : IDisposable
    {
        #region Interface Methods

        /// <summary>
        /// Returns all records of the given card/directory/file
        /// </summary>
        /// <param name="filePath">Absolute path to the directory</param>
        /// <returns>All records found in the bin file</returns>
        IEnumerable<FileRecord> GetAllRecords(string filePath);

        #endregion Interface Methods
    }
}
