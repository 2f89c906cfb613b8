/*
 * Combines the stream, import, export, validation, disposal and field-entity contracts into one
 * log stream that carries its job, task, language culture, log blocks and associated files. The
 * three file and stream lists are filled by separate association steps named in their remarks, not
 * by the stream itself. Binary log records are reached through BinaryIterator and BinaryFilePath.
 * Spatial layers are handled by a matching pair of calls.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    public interface ILogStream : IRcdStream,
        ITargetStream,
        IImport,
        IExport,
        IValidate,
        IDisposable,
        IFieldEntity
    {
        IJob Job { get; }
        ITask Task { get; }
        /// <summary>
        /// Log's Language Culture.
        /// </summary>
        String Language { get; }
        IList<ILogBlock> LogBlocks { get; }

        /// <summary>
        /// Associated Files.        
        /// </summary>
        /// <remarks>
        /// Initialized in IRcdLogScopedContext AssociateLoadResolutionFiles,
        /// AssociateTankFillCalculatorFiles, AssociateTankFillCalculatorStreams.
        /// </remarks>
        IList<FileInfo> LoadResolutionFiles { get; }
        /// <remarks>
        /// Initialized in IRcdLogScopedContext AssociateTankFillCalculatorFiles,
        /// AssociateTankFillCalculatorStreams.
        /// </remarks>
        IList<FileInfo> AssociatedTankFillCalculatorFiles { get; }
        /// <remarks>
        /// Initialized in IRcdLogScopedContext AssociateTankFillCalculatorStreams.
        /// </remarks>
        IList<ITankFillCalculatorStream> AssociatedTankFillCalculatorStreams { get; }

        LogBlockIterator BinaryIterator { get; }
        String BinaryFilePath { get; }
        /// <summary>
        /// ReleaseSpatialLayers is the counterpart of this call.
        /// </summary>
        void ProcessSpatialLayers();
        void ReleaseSpatialLayers();
    }
}
