using System;

using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    /// <summary>
    /// Writes records to one open file; the footer is meant to be written last.
    /// </summary>
    public interface IRecordWriter : IDisposable
    {
        #region Interface Methods

        /// <summary>
        /// Writes a record to the opened file.
        /// </summary>
        /// <param name="record">The record that is to be written to file.</param>
        void WriteRecord(FileRecord record);

        /// <summary>
        /// Writes a footer which is the serialized base object ifc_file.
        /// </summary>
        void WriteFooter();

        #endregion Interface Methods
    }
}
