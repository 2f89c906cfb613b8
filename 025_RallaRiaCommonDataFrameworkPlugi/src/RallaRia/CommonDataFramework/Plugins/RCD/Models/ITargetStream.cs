using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Represents the API for a targetStream. The targetStream is the base class for all supported RCD format.
    /// </summary>
    /// <remarks>Entities such as ISetupStream, ILoadStream, ILogStream, ITankFillCalculatorStream, ITransportLogStream, IFuelDiaryStream, IFieldBoundaryStream and ISurfaceWaterManagementStream all implement ITargetStream.</remarks>
    public interface ITargetStream : IImport, IExport, IValidate, IDisposable
    {
        /// <summary>
        /// Guid identity of the stream. The interface also extends IDisposable, so a stream can sit
        /// in a using block; Release and Dispose are separate members and callers pick which to
        /// invoke.
        /// </summary>
        Guid ID { get; }

        /// <summary>
        /// Specifies the Card Path of the stream.
        /// </summary>
        string CardPath { get; }

        /// <summary>
        /// Specifies the Alias of the stream.
        /// </summary>
        string Alias { get; }

        /// <summary>
        /// Specifies the Name of the stream.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Specifies if the target stream can be copied.
        /// </summary>
        bool CanCopy { get; }

        /// <summary>
        /// Specifies if the target stream can be deleted.
        /// </summary>
        bool CanDelete { get; }

        /// <summary>
        /// Returned as a DateTime whose Kind the contract does not fix, so compare it with local or
        /// UTC values with care; ITransportTicket, by contrast, exposes local and UTC timestamps
        /// separately.
        /// </summary>
        DateTime CreatedDateTime { get; }

        /// <summary>
        /// Specifies the display information of the targetStream.
        /// </summary>
        DisplayInfo CurrentDisplayInfo { get; }

        /// <summary>
        /// Receives the size of the targetStream.
        /// </summary>
        /// <remarks>This represents the last known size of the stream. When a stream is released and an associated FileInfo member has not been initialized, the value will be zero.</remarks>
        long ApproximateSize { get; }

        /// <summary>
        /// This method copies a stream to another card path.
        /// </summary>
        /// <param name="cardPath">The path where to copy the stream.</param>
        /// <remarks>When this method is invoked and the file already exists at the specified copy, this method will raise an I/O exception.</remarks>
        void Copy(string cardPath);

        /// <summary>
        /// This method copies a stream to another card path. This overload permits to overwrite the stream if it already exists.
        /// </summary>
        /// <param name="cardPath">The path to copy the stream to.</param>
        /// <param name="overwrite">A value indicating if the copy should overwrite the stream if it already exists.</param>
        void Copy(string cardPath, bool overwrite);

        /// <summary>
        /// This method releases the targetStream. This method will release the associated FileInfo object (if it has been initialized) and clear any resources
        /// that are used by stream. In the case of field boundary files, any database files used by the targetStream are closed and the connection pool is cleaned.
        /// </summary>
        void Release();
    }
}
