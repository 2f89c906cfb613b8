/*
 * Maps a card directory onto a set of typed RCD streams, and deletes logs together with load files
 * no other log uses. A scan clears the stream set and then adds several kinds of file, each built
 * by the creator delegate passed in for its kind. These are fixed top-level files, pattern-matched
 * log, tank-fill and load files, files inside GUID-named field folders, and files in GUID-named
 * subfolders of the Machine folder. Typed properties filter the stream set by TargetStreamType on
 * every read. Deleting a log first imports any logs not yet in memory so their load file lists can
 * be compared, removes load files that no other log lists, releases only what it imported, and
 * then hands the delete to the base class.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;

using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

#endregion

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Stream discovery is split into overridable steps: AddTopLevelFiles,
    /// AddDirectorySpecificFiles, AddMachineSpecificFiles and AddFieldSpecificFiles. A subclass can
    /// change which files a scan picks up without touching the refresh order.
    /// </summary>
    public class RcdCardModel : CardModel<IRcdStream>, IRcdCardModel, IDisposable
    {
        #region Constants

        /// <summary>
        /// Compared with == against each subfolder name of the card, so matching is case-sensitive
        /// and a folder named machine is not scanned.
        /// </summary>
        public const string MachineFolder = "Machine";

        #endregion

        #region Fields

        /// <summary>
        /// Full path of the single setup file, built once from CardPath in the constructor.
        /// </summary>
        protected readonly string SetupFilePath;

        protected readonly string GlobalFilePath;

        /// <summary>
        /// Global AB curve catalog at the card root; field folders use the same catalog name for
        /// their own AB curves, which are read with a different creator.
        /// </summary>
        protected readonly string AbCurveGlobalFilePath;

        /// <summary>
        /// Each creator turns one file found in the scan into a stream of its kind; the file's
        /// location and name pattern decide which creator is used.
        /// </summary>
        protected readonly Delegates.StreamCreator<IRcdStream> SetupCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> LogCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> AbCurveFieldStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> AbCurveGlobalStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> FieldExportStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> FieldFlagStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> FieldImportExportStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> GlobalStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> WaterManagementStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> TankFillCalculatorStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> TransportLogStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> FuelDiaryLogStreamCreator;

        protected readonly Delegates.StreamCreator<IRcdStream> LoadFileStreamCreator;

        #endregion

        #region Constructor

        ///<summary>
        ///  Constructor
        ///</summary>
        ///<param name="cardPath"></param>
        ///<param name="displayInfo"></param>
        ///<param name="streamDeletor"></param>
        ///<param name="setupStreamCreator"></param> 
        ///<param name="logStreamCreator"></param> 
        ///<param name="abCurveFieldStreamCreator"></param>
        ///<param name="abCurveGlobalStreamCreator"></param>
        ///<param name="fieldExportStreamCreator"></param> 
        ///<param name="fieldFlagStreamCreator"></param> 
        ///<param name="fieldImportExportStreamCreator"></param>
        ///<param name="globalStreamCreator"></param> 
        ///<param name="waterManagementStreamCreator"></param> 
        ///<param name="tankFillCalculatorStreamCreator"></param>
        ///<param name="transportLogStreamCreator"></param>
        ///<param name="fuelDiaryLogStreamCreator"></param>
        /// <param name="loadFileStreamCreator"></param>
        public RcdCardModel(string cardPath, DisplayInfo displayInfo, Delegates.StreamDeletor<IRcdStream> streamDeletor, Delegates.StreamCreator<IRcdStream> setupStreamCreator, Delegates.StreamCreator<IRcdStream> logStreamCreator, Delegates.StreamCreator<IRcdStream> abCurveFieldStreamCreator, Delegates.StreamCreator<IRcdStream> abCurveGlobalStreamCreator, Delegates.StreamCreator<IRcdStream> fieldExportStreamCreator, Delegates.StreamCreator<IRcdStream> fieldFlagStreamCreator, Delegates.StreamCreator<IRcdStream> fieldImportExportStreamCreator, Delegates.StreamCreator<IRcdStream> globalStreamCreator, Delegates.StreamCreator<IRcdStream> waterManagementStreamCreator, Delegates.StreamCreator<IRcdStream> tankFillCalculatorStreamCreator, Delegates.StreamCreator<IRcdStream> transportLogStreamCreator, Delegates.StreamCreator<IRcdStream> fuelDiaryLogStreamCreator, Delegates.StreamCreator<IRcdStream> loadFileStreamCreator)
            : base(cardPath, displayInfo, streamDeletor)
        {
            // Each checked creator is tested before any field is set, so a null argument stops
            // construction before any scan can run.
            if (setupStreamCreator == null)
            {
                throw new ArgumentNullException("setupStreamCreator");
            }
            if (logStreamCreator == null)
            {
                throw new ArgumentNullException("logStreamCreator");
            }
            if (abCurveFieldStreamCreator == null)
            {
                throw new ArgumentNullException("abCurveFieldStreamCreator");
            }
            if (abCurveGlobalStreamCreator == null)
            {
                throw new ArgumentNullException("abCurveGlobalStreamCreator");
            }
            if (fieldExportStreamCreator == null)
            {
                throw new ArgumentNullException("fieldExportStreamCreator");
            }
            if (fieldFlagStreamCreator == null)
            {
                throw new ArgumentNullException("fieldFlagStreamCreator");
            }
            if (fieldImportExportStreamCreator == null)
            {
                throw new ArgumentNullException("fieldImportExportStreamCreator");
            }
            if (globalStreamCreator == null)
            {
                throw new ArgumentNullException("globalStreamCreator");
            }
            if (waterManagementStreamCreator == null)
            {
                throw new ArgumentNullException("waterManagementStreamCreator");
            }
            if (tankFillCalculatorStreamCreator == null)
            {
                throw new ArgumentNullException("tankFillCalculatorStreamCreator");
            }
            if (transportLogStreamCreator == null)
            {
                throw new ArgumentNullException("transportLogStreamCreator");
            }
            if (fuelDiaryLogStreamCreator == null)
            {
                throw new ArgumentNullException("fuelDiaryLogStreamCreator");
            }

            // Paths are combined from CardPath, held by the base class, so the card directory need
            // not exist yet; DoRefresh checks for it.
            SetupFilePath = Path.Combine(CardPath, "setup.fds");
            GlobalFilePath = Path.Combine(CardPath, SpatialCatalogNames.GlobalCatalog);
            AbCurveGlobalFilePath = Path.Combine(CardPath, SpatialCatalogNames.ABCurvesCatalog);

            SetupCreator = setupStreamCreator;
            LogCreator = logStreamCreator;
            AbCurveFieldStreamCreator = abCurveFieldStreamCreator;
            AbCurveGlobalStreamCreator = abCurveGlobalStreamCreator;
            FieldExportStreamCreator = fieldExportStreamCreator;
            FieldFlagStreamCreator = fieldFlagStreamCreator;
            FieldImportExportStreamCreator = fieldImportExportStreamCreator;
            GlobalStreamCreator = globalStreamCreator;
            WaterManagementStreamCreator = waterManagementStreamCreator;
            TankFillCalculatorStreamCreator = tankFillCalculatorStreamCreator;
            TransportLogStreamCreator = transportLogStreamCreator;
            FuelDiaryLogStreamCreator = fuelDiaryLogStreamCreator;
            LoadFileStreamCreator = loadFileStreamCreator;

            // Called last, after every path and creator field is assigned, so any scan it runs can
            // read them.
            Refresh();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each property builds a new list from Streams on every read, so it reflects the latest
        /// refresh, and changing the returned list does not change the model's own streams.
        /// </summary>
        public IList<ILoadStream> LoadStreams { get { return GetStreams<ILoadStream>(Streams, TargetStreamType.Load); } }

        /// <summary>
        /// Single-file kinds return the first stream of that type, or null when Streams holds none
        /// of it.
        /// </summary>
        public ISetupStream SetupStream { get { var setupStreams = GetStreams<ISetupStream>(Streams, TargetStreamType.Setup); return setupStreams.Count > 0 ? setupStreams[0] : null; } }

        public IList<ILogStream> LogStreams { get { return GetStreams<ILogStream>(Streams, TargetStreamType.Log); } }

        public IList<ITankFillCalculatorStream> TankFillCalculatorStreams { get { return GetStreams<ITankFillCalculatorStream>(Streams, TargetStreamType.TankFillCalculator); } }

        public IList<IFieldExportStream> FieldExportStreams { get { return GetStreams<IFieldExportStream>(Streams, TargetStreamType.FieldExport); } }

        public IList<IFieldImportExportStream> FieldImportExportStreams { get { return GetStreams<IFieldImportExportStream>(Streams, TargetStreamType.FieldImportExport); } }

        public IList<IFieldFlagStream> FieldFlagStreams { get { return GetStreams<IFieldFlagStream>(Streams, TargetStreamType.FieldFlag); } }

        public IGlobalStream GlobalStream { get { var globalStreams = GetStreams<IGlobalStream>(Streams, TargetStreamType.Global); return globalStreams.Count > 0 ? globalStreams[0] : null; } }

        public IList<IFieldABCurveStream> FieldABCurveStreams { get { return GetStreams<IFieldABCurveStream>(Streams, TargetStreamType.FieldABCurve); } }

        public IList<ISurfaceWaterManagementStream> SurfaceWaterManagementStreams { get { return GetStreams<ISurfaceWaterManagementStream>(Streams, TargetStreamType.SurfaceWaterManagement); } }

        public IGlobalABCurveStream GlobalABCurveStream { get { var globalAbCurveStreams = GetStreams<IGlobalABCurveStream>(Streams, TargetStreamType.GlobalABCurve); return globalAbCurveStreams.Count > 0 ? globalAbCurveStreams[0] : null; } }

        public IList<ITransportLogStream> TransportLogStreams { get { return GetStreams<ITransportLogStream>(Streams, TargetStreamType.Transport); } }

        public IList<IFuelDiaryStream> FuelDiaryStreams { get { return GetStreams<IFuelDiaryStream>(Streams, TargetStreamType.FuelDiary); } }

        /// <summary>
        /// Releases streams through the base class's ReleaseAllStreams; no other clean-up is done
        /// here.
        /// </summary>
        public void Dispose()
        {
            ReleaseAllStreams();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Untyped variant for callers that choose the type at run time; the result holds streams
        /// as IRcdStream, so no narrowing cast can fail.
        /// </summary>
        public IList<IRcdStream> GetStreams(TargetStreamType type)
        {
            return GetStreams<IRcdStream>(Streams, type);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Reset runs first so a refresh does not keep streams from an earlier scan; when the card
        /// directory is missing, nothing is added and no exception is thrown.
        /// </summary>
        protected override void DoRefresh()
        {
            Reset();
            if (FileSystem.Current.DirectoryExists(CardPath))
            {
                AddTopLevelFiles();
                AddDirectorySpecificFiles();
            }
        }

        /// <summary>
        /// The load-file clean-up runs only for deletable log streams, while base.Delete runs for
        /// every stream, deletable or not.
        /// </summary>
        protected override void Delete(Guid id, IRcdStream stream, string name)
        {
            if (stream.CanDelete)
            {
                if (stream is ILogStream)
                {
                    // Captured once so the same list is used to import, to compare and to release;
                    // it includes the log being deleted, which CanDeleteLoadFile skips by name.
                    var allLogStreams = LogStreams;
                    // Logs not in memory must be imported, since their LoadResolutionFiles are
                    // needed to know whether another log still uses a load file.
                    var importedLogStreams = ImportStreamsNotInMemory(allLogStreams);
                    try
                    {
                        DeleteLoadFiles(stream as ILogStream, allLogStreams);
                    }
                    finally
                    {
                        // In a finally block so logs imported only for this check are released
                        // even when deleting a load file throws.
                        ReleaseImportedStreams(importedLogStreams);
                    }
                }
            }
            base.Delete(id, stream, name);
        }

        protected virtual void AddTopLevelFiles()
        {
            // Setup, global and global AB curve files have fixed names at the card root; logs
            // (*.fdl), tank-fill calculations (*.bpc) and load files (*.fdr) match by extension
            // and may be many.
            AddFile(CardPath, SetupFilePath, SetupCreator);
            AddFile(CardPath, GlobalFilePath, GlobalStreamCreator);
            AddFile(CardPath, AbCurveGlobalFilePath, AbCurveGlobalStreamCreator);
            AddFiles(CardPath, CardPath, "*.fdl", LogCreator);
            AddFiles(CardPath, CardPath, "*.bpc", TankFillCalculatorStreamCreator);
            AddFiles(CardPath, CardPath, "*.fdr", LoadFileStreamCreator);
        }

        protected virtual void AddDirectorySpecificFiles()
        {
            // Only immediate subfolders are examined: a GUID-named folder is read as a field
            // folder, the Machine folder as machine data, and any other folder is ignored.
            var dirs = FileSystem.Current.GetDirectories(CardPath, "*");
            foreach (var dir in dirs)
            {
                var folder = DirUtil.GetFolderName(dir);
                if (StringUtil.IsGuidString(folder))
                {
                    AddFieldSpecificFiles(dir);
                }
                else if (folder == MachineFolder)
                {
                    AddMachineSpecificFiles(dir);
                }
            }
        }

        protected virtual void AddMachineSpecificFiles(string dir)
        {
            // Same rule one level down: only GUID-named subfolders of Machine are read, each for
            // transport logs (*.bpt) and fuel diaries (*.bpf).
            var dirs = FileSystem.Current.GetDirectories(dir);
            foreach (var subDir in dirs)
            {
                var subFolder = DirUtil.GetFolderName(subDir);
                if (StringUtil.IsGuidString(subFolder))
                {
                    AddFiles(CardPath, subDir, "*.bpt", TransportLogStreamCreator);
                    AddFiles(CardPath, subDir, "*.bpf", FuelDiaryLogStreamCreator);
                }
            }
        }

        protected virtual void AddFieldSpecificFiles(string dir)
        {
            // All five catalog kinds are looked up in the same field folder, each with its own
            // creator.
            AddFiles(CardPath, dir, SpatialCatalogNames.ExportOnlyCatalog, FieldExportStreamCreator);
            AddFiles(CardPath, dir, SpatialCatalogNames.ImportExportCatalog, FieldImportExportStreamCreator);
            AddFiles(CardPath, dir, SpatialCatalogNames.ABCurvesCatalog, AbCurveFieldStreamCreator);
            // FieldFlagCatalog is used as a format string; filling it with five wildcards joined
            // by hyphens, the shape of a GUID, lets the search match that part for any GUID-shaped
            // text.
            AddFiles(CardPath, dir, string.Format(SpatialCatalogNames.FieldFlagCatalog, "*-*-*-*-*"), FieldFlagStreamCreator);
            AddFiles(CardPath, dir, SpatialCatalogNames.WaterManagementCatalog, WaterManagementStreamCreator);
        }

        #endregion

        #region Protected Static Methods

        /// <summary>
        /// Returns false as soon as any other log, matched by name, lists a file with the same full
        /// path, or is not imported so its files cannot be read. An empty log list returns true.
        /// </summary>
        protected static bool CanDeleteLoadFile(FileSystemInfo loadToDelete, string streamName, IEnumerable<ILogStream> allStreams)
        {
            foreach (var stream in allStreams)
            {
                // Another log with the same name as the one being deleted is skipped too, since
                // logs are told apart by name, not by reference.
                if (stream.Name != streamName)
                {
                    // A log that could not be imported has unknown load files, so the answer errs
                    // toward keeping the file.
                    if (!stream.IsImported)
                    {
                        return false;
                    }
                    foreach (var allLoadFiles in stream.LoadResolutionFiles)
                    {
                        // Example: logs A and B both list X.fdr, and A also lists Y.fdr. When A is
                        // deleted and B is imported, X matches B's entry and is kept, while Y has
                        // no match and is deleted.
                        if (allLoadFiles.FullName == loadToDelete.FullName)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Filters by the Type property only, then casts, so a stream whose Type matches but which
        /// does not implement T makes the cast throw InvalidCastException. An empty input gives an
        /// empty list, never null.
        /// </summary>
        protected static IList<T> GetStreams<T>(IEnumerable<IRcdStream> allStreams, TargetStreamType type) where T : IRcdStream
        {
            var list = new List<T>();
            foreach (var stream in allStreams)
            {
                if (stream.Type == type)
                {
                    list.Add((T)stream);
                }
            }
            return list;
        }

        /// <summary>
        /// Only logs this call actually imported are returned, so only those are released
        /// afterwards, and logs that were already loaded stay in memory. A log whose import throws
        /// is skipped quietly, and CanDeleteLoadFile then keeps every load file it checks.
        /// </summary>
        protected static IList<ILogStream> ImportStreamsNotInMemory(IEnumerable<ILogStream> allLogStreams)
        {
            var streams = new List<ILogStream>();
            foreach (var stream in allLogStreams)
            {
                if (!stream.IsImported)
                {
                    try
                    {
                        ((IImport)stream).Import();
                        // Added only after Import returns, so a log that failed, including one
                        // that fails the cast to IImport, is neither listed nor released.
                        streams.Add(stream);
                    }
                    catch
                    {
                    }
                }
            }
            return streams;
        }

        protected static void ReleaseImportedStreams(IEnumerable<ILogStream> importedLogStreams)
        {
            foreach (var stream in importedLogStreams)
            {
                // Each release is guarded on its own so one failure does not stop the rest. Since
                // this runs in Delete's finally block, an error here cannot replace an exception
                // thrown by DeleteLoadFiles.
                try
                {
                    stream.Release();
                }
                catch
                {
                }
            }
        }

        protected static void DeleteLoadFiles(ILogStream logStream, IEnumerable<ILogStream> allLogStreams)
        {
            // Each load file is checked on its own against every log, so a log that shares only
            // some of its files loses just the unshared ones.
            foreach (var loadFile in logStream.LoadResolutionFiles)
            {
                if (CanDeleteLoadFile(loadFile, logStream.Name, allLogStreams))
                {
                    // Removes the file from disk through FileSystemInfo.Delete, not through the
                    // FileSystem.Current abstraction used for scanning.
                    loadFile.Delete();
                }
            }
        }

        #endregion
    }
}
