/*
 * Base type for a file-backed data item under a card path that can be imported into memory,
 * exported, copied, deleted and validated. Each public operation runs in the same order: a Verify
 * step that throws when the operation is unsupported, a Prepare hook, then a Do step that
 * subclasses override. Shared state is the IsImported flag, the FilePath and card path, the import
 * and export stream creators, and the _errors list that ValidationHandler fills. MaintainState
 * imports temporarily when a subclass needs data in memory and releases it afterwards, while
 * SafeExport wraps stream exports with host-file writing, validation, cleanup on failure and
 * truncation of file streams.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Schema;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.GS2_2600.Current;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.GS3_2630.Current;
using Util = RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    public abstract class TargetStream : IExtendedTargetStream
    {
        protected const string GeneralCategory = "\tGeneral Info";
        protected const string PathCategory = "\t\tFile Path Info";
        protected const string VersionCategory = "\t\t\tVersion Info";
        /// <summary>
        /// Filled once by the static constructor from the assembly that holds this type and read by
        /// AssemblyVersion.
        /// </summary>
        protected static readonly AssemblyName AssemblyName;
        protected delegate void MethodInvoker();

        static TargetStream()
        {
            AssemblyName = Assembly.GetExecutingAssembly().GetName();
        }

        /// <summary>
        /// A new stream always starts not imported; the folder name is derived from the file path
        /// here and again whenever the path is reset.
        /// </summary>
        protected TargetStream(Guid hostId, string cardPath, string filePath, string name,
            bool canImport, bool canExport, bool canValidate, FileStreamCreator importCreator,
            ExportFileStreamCreator exportCreator, DisplayInfo currentDisplayInfo)
        {
            HostID = hostId;
            CardPath = cardPath;
            FilePath = filePath;
            _folderName = FileUtil.GetFolderName(filePath);
            Name = name;
            IsImported = false;
            _canImport = canImport;
            CanExport = canExport;
            CanValidate = canValidate;
            _importCreator = importCreator;
            _exportCreator = exportCreator;
            CurrentDisplayInfo = currentDisplayInfo;
        }

        [Browsable(false)]
        [XmlIgnore]
        public Version AssemblyVersion
        {
            // Null only if no assembly name was captured.
            get { return AssemblyName == null ? null : AssemblyName.Version; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public Guid HostID { get; private set; }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public Guid ID
        {
            // The GUID comes from the 16-byte MD5 hash of the file's contents, so two files with
            // identical bytes share an ID; each access rereads and hashes the whole file, and a
            // missing file gives Guid.Empty.
            get { return IsExported ? new Guid(UniqueHash) : Guid.Empty; }
        }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public DisplayInfo CurrentDisplayInfo { get; protected set; }

        [Category(PathCategory)]
        [XmlIgnore]
        public string CardPath { get; private set; }

        [Category(PathCategory)]
        [XmlIgnore]
        public string FilePath { get; private set; }

        [Browsable(false)]
        [XmlIgnore]
        public string FileName
        {
            get { return GetFileName(FilePath); }
        }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public string Name { get; private set; }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public virtual string Alias
        {
            get { return Name; }
        }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public virtual DateTime CreatedDateTime
        {
            get
            {
                // The value is the file's last write time, not a creation time, and reading it
                // throws TargetStreamException when the file does not exist.
                if (!IsExported)
                {
                    throw new TargetStreamException(string.Format(
                        Strings.TargetStreamNotExportedErrorFmt, "get date/time"));
                }
                return new FileInfo(FilePath).LastWriteTime;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public char AliasSeparator
        {
            get { return _cfftSeparator; }
            set { _cfftSeparator = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public string AliasFormat
        {
            get { return _cfftFmt; }
            set { _cfftFmt = value; }
        }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public virtual bool CanImport
        {
            // Both the flag given at construction and the file's current existence must hold, so
            // the answer can change as the file appears or disappears.
            get { return _canImport && FileSystem.Current.FileExists(FilePath); }
        }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public bool CanExport { get; private set; }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public bool CanValidate { get; private set; }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public bool IsImported { get; private set; }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public bool IsExported
        {
            // Existence of the file at FilePath is the only test; no content is checked.
            get { return FileSystem.Current.FileExists(FilePath); }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual bool IsValid
        {
            get
            {
                // Passing true makes this throw NotSupportedException when CanValidate is false;
                // otherwise the check runs inside MaintainState so data is imported first if
                // needed and released after.
                VerifyValidationCapability(true);
                bool isValid = false;
                MaintainState(delegate
                {
                    isValid = ModelUtil.IsValid(this);
                });

                return isValid;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public FileInfo[] AssociatedFiles
        {
            // Subclasses list candidate files; only the ones that exist on disk at this moment are
            // returned.
            get { return GetActualFiles(GetAssociatedFiles()); }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual long ApproximateSize
        {
            get
            {
                long size = 0;
                // Only files that exist are counted, as in AssociatedFiles.
                foreach (FileInfo file in AssociatedFiles)
                {
                    size += file.Length;
                }

                return size;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public byte[] UniqueHash
        {
            // Throws NotSupportedException when the file is missing; otherwise the whole file is
            // read through an import stream, hashed, and the stream disposed.
            get
            {
                Stream importStream;
                if (IsExported)
                {
                    importStream = ModelUtil.CreateImportStream(FilePath);
                }
                else
                {
                    throw new NotSupportedException();
                }

                using (importStream)
                {
                    return _hashGenerator.ComputeHash(importStream);
                }
            }
        }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public abstract bool CanCopy { get; }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public abstract bool CanDelete { get; }

        public abstract bool SupportsExport(DisplayInfo displayInfo, out string reasonNotSupported);

        [Browsable(false)]
        [XmlIgnore]
        protected abstract bool InternalImportNeeded { get; }

        /// <summary>
        /// Reads from the file on disk with validation off; the Stream overloads below default to
        /// validation on instead.
        /// </summary>
        public void Import()
        {
            Import(false);
        }

        public void Import(bool validate)
        {
            SafeImport(validate, false);
        }

        public void Import(Stream stream)
        {
            Import(stream, true);
        }

        public void Import(Stream stream, bool validate)
        {
            Import(stream, validate, false);
        }

        /// <summary>
        /// Unlike the Import overloads, this does not check CanImport, so it works when no file
        /// exists at FilePath; it still refuses validation when CanValidate is false.
        /// </summary>
        public void ProxyImport(Stream stream, bool validate)
        {
            VerifyValidationCapability(validate);
            PrepareForImport();
            DoImport(stream, validate, false);
            IsImported = true;
        }

        public void Export()
        {
            Export(false);
        }

        /// <summary>
        /// ExportCreator opens the target file and reports any file and directory it had to create;
        /// if the export throws, the callback deletes them so a failed export leaves no new files
        /// behind.
        /// </summary>
        public virtual void Export(bool validate)
        {
            string createdFile;
            string createdDir;
            using (FileStream exportStream = ExportCreator(FilePath, out createdDir, out createdFile))
            {
                SafeExport(exportStream, validate, delegate
                {
                    FileUtil.DeleteIfExists(createdFile);
                    DirUtil.DeleteIfExists(createdDir);
                }, CurrentDisplayInfo);
            }

        }

        public void Export(DisplayInfo displayInfo)
        {
            Export(displayInfo, true);
        }

        /// <summary>
        /// This path bypasses SafeExport: it does not check CanExport, write the host file or
        /// truncate, and relies on the subclass's DoExport overload for the given display.
        /// </summary>
        public void Export(DisplayInfo displayInfo, bool validate)
        {
            VerifyBackwardExportCapability(displayInfo);
            VerifyValidationCapability(validate);
            PrepareForBackwardExport(displayInfo);
            DoExport(displayInfo, validate, HostID);
        }

        public bool SupportsExport(DisplayInfo displayInfo)
        {
            string reason;
            return SupportsExport(displayInfo, out reason);
        }

        public void Export(Stream stream)
        {
            Export(stream, true);
        }

        public void Export(Stream stream, bool validate)
        {
            Export(stream, validate, CurrentDisplayInfo);
        }

        public void Export(Stream stream, bool validate, DisplayInfo displayInfo)
        {
            // No cleanup callback is given because the caller owns the stream.
            SafeExport(stream, validate, null, displayInfo);
        }

        public virtual void ProxyExport(Stream stream, bool validate)
        {
            // Subclasses that support proxy export must override this; the base always throws.
            throw new NotSupportedException(string.Format(
                Strings.TargetStreamOperationNotSupportedErrorFmt, "proxy export"));
        }

        public void Copy(String cardPath)
        {
            Copy(cardPath, false);
        }

        /// <summary>
        /// The checks in VerifyCopyCapability run before any hook, so an unsupported copy, a null
        /// or missing card path, or an absent file throws before anything is written.
        /// </summary>
        public void Copy(String cardPath, bool overwrite)
        {
            VerifyCopyCapability(cardPath);
            PrepareForCopy();
            DoCopy(cardPath, overwrite);
        }

        public void Delete()
        {
            VerifyDeleteCapability();
            PrepareForDelete();
            DoDelete();
            // Release runs only after a successful delete, clearing the in-memory imported state.
            Release();
        }

        public bool Validate(out ICollection<string> errors)
        {
            VerifyValidationCapability(CanValidate);
            PrepareForValidation();
            // The Prepare hook runs before DoValidation, whose base version reports success with
            // an empty error list.
            return DoValidation(out errors);
        }

        public void Dispose()
        {
            Release();
        }

        public virtual void Release()
        {
            // The base only clears the imported flag; subclasses that hold loaded data override
            // this to drop it.
            Imported = false;
        }

        /// <summary>
        /// Copies settings from another stream but swaps in ModelUtil's default creators and resets
        /// the imported flag; HostID and CurrentDisplayInfo are left as they are. Note that
        /// stream.CanImport already includes the file-exists test, so that result is what becomes
        /// _canImport.
        /// </summary>
        public virtual void Initialize(IExtendedTargetStream stream)
        {
            CanExport = stream.CanExport;
            _canImport = stream.CanImport;
            CanValidate = stream.CanValidate;
            CardPath = stream.CardPath;
            FilePath = stream.FilePath;
            _exportCreator = ModelUtil.CreateExportStream;
            _folderName = FileUtil.GetFolderName(FilePath);
            _importCreator = ModelUtil.CreateImportStream;
            IsImported = false;
            Name = stream.Name;
        }

        public virtual void SetSpatialReferences(IExtendedTargetStream stream) { }

        internal static string FormVersionString(Version version)
        {
            // Keeps only major and minor, so version 2.5.1 gives "2.5"; a null version gives an
            // empty string.
            return version != null ? String.Format("{0}.{1}", version.Major, version.Minor) : "";
        }

        [Browsable(false)]
        [XmlIgnore]
        protected FileStreamCreator ImportCreator
        {
            get { return _importCreator; }
        }

        [Browsable(false)]
        [XmlIgnore]
        protected ExportFileStreamCreator ExportCreator
        {
            get { return _exportCreator; }
        }

        [Browsable(false)]
        [XmlIgnore]
        protected List<string> Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        protected bool Imported
        {
            get { return IsImported; }
            set { IsImported = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        protected string FolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }

        protected virtual void DoImport(Stream stream, bool validate, bool isInternal) { }

        protected virtual void DoExport(Stream stream, bool validate) { }

        protected virtual void DoExport(
            DisplayInfo display, bool validate, Guid hostId) { }

        protected virtual void DoCopy(string cardPath, bool overwrite)
        {
            // The destination keeps this file's subfolder below its card path; see
            // GetDestinationFilePath.
            FileSystem.Current.CopyFile(FilePath, GetDestinationFilePath(cardPath), overwrite);
        }

        protected virtual void DoDelete()
        {
            FileUtil.DeleteIfExists(FilePath);
        }

        protected virtual bool DoValidation(out ICollection<string> errors)
        {
            errors = new List<string>();
            return true;
        }

        protected virtual FileInfo[] GetAssociatedFiles()
        {
            return new[] { new FileInfo(FilePath) };
        }

        protected virtual string GetImportFilePath()
        {
            return FilePath;
        }

        protected virtual void PrepareForCopy() { }

        protected virtual void PrepareForDelete() { }

        protected virtual void PrepareForExport(DisplayInfo displayInfo) { }

        protected virtual void PrepareForBackwardExport(DisplayInfo displayInfo) { }

        protected virtual void PrepareForImport() { }

        protected virtual void PrepareForValidation() { }

        /// <summary>
        /// The base only rejects a null display info; subclasses add display-specific checks.
        /// </summary>
        protected virtual void VerifyBackwardExportCapability(DisplayInfo displayInfo)
        {
            if (displayInfo == null)
            {
                throw new ArgumentNullException("displayInfo");
            }
        }

        /// <summary>
        /// Checks run in this order, so an unsupported copy is reported before a bad card path, and
        /// a missing file is reported last.
        /// </summary>
        protected virtual void VerifyCopyCapability(String cardPath)
        {
            if (!CanCopy)
            {
                throw new NotSupportedException(string.Format(
                    Strings.TargetStreamOperationNotSupportedErrorFmt, "copy"));
            }

            if (cardPath == null)
            {
                throw new ArgumentNullException("cardPath");
            }

            if (!FileSystem.Current.DirectoryExists(cardPath))
            {
                throw new DirectoryNotFoundException(cardPath);
            }

            if (!IsExported)
            {
                throw new TargetStreamException(
                    string.Format(Strings.TargetStreamNotExportedErrorFmt, "copy"));
            }
        }

        protected virtual void VerifyDeleteCapability()
        {
            if (!CanDelete)
            {
                throw new NotSupportedException(string.Format(
                    Strings.TargetStreamOperationNotSupportedErrorFmt, "delete"));
            }
        }

        protected virtual void VerifyExportCapability()
        {
            if (!CanExport)
            {
                throw new NotSupportedException(string.Format(
                    Strings.TargetStreamOperationNotSupportedErrorFmt, "export"));
            }
        }

        protected virtual void VerifyImportCapability()
        {
            if (!CanImport)
            {
                throw new NotSupportedException(string.Format(
                    Strings.TargetStreamOperationNotSupportedErrorFmt, "import"));
            }
        }

        protected virtual void VerifyValidationCapability(bool validate)
        {
            // Throws only when validation is both requested and unsupported; a false request
            // always passes.
            if (!CanValidate && validate)
            {
                throw new NotSupportedException(string.Format(
                    Strings.TargetStreamOperationNotSupportedErrorFmt, "validation"));
            }
        }

        /// <summary>
        /// Same assignments as the constructor, plus the display info, but it leaves IsImported
        /// untouched.
        /// </summary>
        protected void SetTargetStreamProperties(Guid hostId, String cardPath,
            DisplayInfo displayInfo, String filePath,
            string name, bool canImport, bool canExport, bool canValidate,
            FileStreamCreator importCreator, ExportFileStreamCreator exportCreator)
        {
            HostID = hostId;
            CardPath = cardPath;
            CurrentDisplayInfo = displayInfo;
            FilePath = filePath;
            _folderName = FileUtil.GetFolderName(filePath);
            Name = name;
            _canImport = canImport;
            CanExport = canExport;
            CanValidate = canValidate;
            _importCreator = importCreator;
            _exportCreator = exportCreator;
        }

        /// <summary>
        /// Its signature fits ValidationEventHandler, so it can be handed to schema validation;
        /// every message not accepted by IsSafeError is appended to the shared error list.
        /// </summary>
        protected void ValidationHandler(object sender, ValidationEventArgs e)
        {
            if (!IsSafeError(e.Message))
            {
                _errors.Add(e.Message);
            }
        }

        /// <summary>
        /// The base accepts no error as harmless, so every validation message is recorded unless a
        /// subclass overrides this.
        /// </summary>
        protected virtual bool IsSafeError(string error)
        {
            return false;
        }

        /// <summary>
        /// Format slot 0 is the separator and slots 1 to 4 are client, farm, field and task. With
        /// the defaults and an empty task, "C", "F", "Fd" give "C/F/Fd/", which loses its single
        /// trailing separator to become "C/F/Fd"; only one trailing separator is removed, so two
        /// empty trailing parts leave "C/F/".
        /// </summary>
        protected string GetCfftName(string client, string farm, string field, string task)
        {
            string areaName = String.Format(_cfftFmt, _cfftSeparator, client, farm, field, task);
            areaName = areaName.Trim();
            if (areaName.EndsWith(_cfftSeparator.ToString()))
            {
                areaName = areaName.Remove(areaName.Length - _cfftSeparator.ToString().Length);
            }

            return areaName;
        }

        protected void MaintainState(MethodInvoker invoker)
        {
            // Remembers whether data was already in memory so that only an import made by this
            // call is undone.
            bool inMemoryState = IsImported;

            try
            {
                DoInternalImportIfNeeded(); // The underlying files are set to "imported" within this method.
                invoker.Invoke();
            }
            finally
            {
                // Runs even when the invoker throws, so a temporary import never stays loaded.
                ReturnToOriginalState(inMemoryState);
            }
        }

        protected void InternalImport()
        {
            // Internal imports always skip validation and pass isInternal as true to DoImport.
            SafeImport(false, true);
        }

        protected static void ThrowErrorIfNotValid(TargetStream stream)
        {
            ICollection<string> errors;
            // A null stream is skipped; otherwise all collected messages are joined into one
            // ValidationException.
            if (stream != null && !stream.Validate(out errors))
            {
                throw new ValidationException(ModelUtil.FormError(errors));
            }
        }

        protected void SafeImportStreamHandler(StreamHandler handler)
        {
            // Subclasses may point this at a different file than FilePath, such as an unpacked
            // copy.
            string importFilePath = GetImportFilePath();

            try
            {
                using (FileStream importStream = ImportCreator(importFilePath))
                {
                    handler(importStream);
                }
            }
            finally
            {
                // This clause is needed for the cases in which the import file has been decompressed into
                // another directory apart from the exported directory.
                if (!FileUtil.AreSamePaths(FilePath, importFilePath))
                {
                    FileUtil.SafeDeleteIfExists(importFilePath);
                }
            }
        }

        /// <summary>
        /// The target ends up sharing the same error list instance as the source; IsImported and
        /// CurrentDisplayInfo are not copied.
        /// </summary>
        protected static void Set(TargetStream toSet, TargetStream toCopy)
        {
            toSet.CanExport = toCopy.CanExport;
            toSet._canImport = toCopy._canImport;
            toSet.HostID = toCopy.HostID;
            toSet.CanValidate = toCopy.CanValidate;
            toSet.CardPath = toCopy.CardPath;
            toSet._errors = toCopy._errors;
            toSet._exportCreator = toCopy._exportCreator;
            toSet.FilePath = toCopy.FilePath;
            toSet._folderName = toCopy._folderName;
            toSet._importCreator = toCopy._importCreator;
            toSet.Name = toCopy.Name;
        }

        protected static string GetName(string filePath)
        {
            // Returns an empty string when the file does not exist, even if the path is well
            // formed.
            return (!FileSystem.Current.FileExists(filePath)
                        ? "" :
                        Path.GetFileNameWithoutExtension(filePath));
        }

        protected static string GetFileName(String filePath)
        {
            return !FileSystem.Current.FileExists(filePath) ? "" : new FileInfo(filePath).Name;
        }

        protected static string SafeConvert(String filePath, FileHandler converter)
        {
            // GetTempFileName creates an empty file, and the original is copied over it before
            // conversion. Any exception from the copy or the converter is swallowed and the temp
            // path is returned either way, so the caller always owns a temp file to delete.
            var tempFile = Path.GetTempFileName();
            try
            {
                FileSystem.Current.CopyFile(filePath, tempFile, true);
                converter(tempFile);
            }
            catch (Exception)
            {
            }

            return tempFile;
        }

        /// <summary>
        /// MD5 produces 16 bytes, which is exactly what the Guid constructor in ID needs.
        /// </summary>
        private readonly HashAlgorithm _hashGenerator = new MD5CryptoServiceProvider();
        private char _cfftSeparator = '/';
        /// <summary>
        /// Default alias layout is client, farm, field, task joined by the separator in slot 0.
        /// </summary>
        private string _cfftFmt = "{1}{0}{2}{0}{3}{0}{4}";
        private string _folderName;
        private bool _canImport;
        private FileStreamCreator _importCreator;
        private ExportFileStreamCreator _exportCreator;

        /// <summary>
        /// Filled by ValidationHandler and shared with copies made through Set.
        /// </summary>
        private List<string> _errors = new List<string>();

        private void SafeExport(Stream stream, bool validate, MethodInvoker cleanupCallback, DisplayInfo displayInfo)
        {
            bool success = false;
            long start = 0;
            try
            {
                // The capability checks sit inside the try, so a refusal also closes the stream,
                // runs cleanup and rethrows.
                VerifyExportCapability();
                VerifyValidationCapability(validate);

                // The host file is written to the card path before any model data, and it is
                // written even when the later export fails.
                new HostFile(CardPath, HostID).Write();
                PrepareForExport(displayInfo);

                if (validate)
                {
                    ThrowErrorIfNotValid(this);
                }

                // The start is recorded only after validation, just before DoExport writes.
                start = stream != null ? stream.Position : 0;

                DoExport(stream, validate);
                success = true;
            }
            catch
            {
                // This also closes a stream the caller passed in through Export(Stream).
                if (stream != null)
                {
                    stream.Close(); // for avoiding locking problems only, no need to Dispose because it will be done by the using statement
                }

                if (cleanupCallback != null)
                {
                    cleanupCallback();
                }

                throw;
            }
            finally
            {
                // After a successful write to a FileStream, the length is set to the end position
                // of the new data, which cuts off any older longer content beyond it.
                if (ShouldTruncate(stream, success))
                {
                    Truncate(stream, start);
                }
            }
        }

        /// <summary>
        /// Opens the import file, runs the full import on it and deletes any separate import file
        /// afterwards.
        /// </summary>
        private void SafeImport(bool validate, bool isInternal)
        {
            SafeImportStreamHandler(delegate(Stream stream)
            {
                Import(stream, validate, isInternal);
            });
        }

        private void DoInternalImportIfNeeded()
        {
            // All three must hold: the file must be importable, the subclass must need in-memory
            // data, and it must not already be loaded.
            if (CanImport && InternalImportNeeded && !IsImported)
            {
                InternalImport();
            }
        }

        private void Import(Stream stream, bool validate, bool isInternal)
        {
            VerifyImportCapability();
            VerifyValidationCapability(validate);
            PrepareForImport();
            DoImport(stream, validate, isInternal);
            // The flag is set only after DoImport returns, so a failed import leaves it unchanged.
            IsImported = true;
        }

        private static FileInfo[] GetActualFiles(IList<FileInfo> infos)
        {
            List<FileInfo> actualFiles = new List<FileInfo>();
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].Exists)
                {
                    actualFiles.Add(infos[i]);
                }
            }

            return actualFiles.ToArray();
        }

        /// <summary>
        /// For example, FilePath D:\card\Rcd\Setup\a.xml with CardPath D:\card\ gives the relative
        /// part Rcd\Setup, so copying to E:\new yields E:\new\Rcd\Setup\a.xml. The destination
        /// folder is created if missing.
        /// </summary>
        private String GetDestinationFilePath(String newCardPath)
        {
            //take the actual directory of this model. 
            String rootDirForThisModel = Path.GetDirectoryName(FilePath);
            String cardPathOfThisModel = CardPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // The part of this model's directory below the card path is kept and appended to the new card path.
            String destinationFolder = newCardPath;
            // The split is done by length only, so FilePath is taken to lie below CardPath; a file
            // directly in the card path is copied to the top of the new card path.
            if (rootDirForThisModel.Length > cardPathOfThisModel.Length)
            {                
                String thisObjectDir =
                    rootDirForThisModel.Substring(cardPathOfThisModel.Length,
                                                  rootDirForThisModel.Length - cardPathOfThisModel.Length);
                // there is a possibility that this Obj dir has a separator char make sure we clear it out
                thisObjectDir = thisObjectDir.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                destinationFolder = Path.Combine(newCardPath, thisObjectDir);
            }

            if (!FileSystem.Current.DirectoryExists(destinationFolder))
            {
                FileSystem.Current.CreateDirectory(destinationFolder);
            }
            return Path.Combine(destinationFolder, FileName);
        }

        private void ReturnToOriginalState(bool wasInMemory)
        {
            // Releases only when this call's import loaded the data, so a stream that was already
            // imported stays in memory.
            if (IsImported && !wasInMemory)
            {
                Release();
            }
        }

        private static void Truncate(Stream stream, long start)
        {
            // The stream is cut at its current position, the end of what DoExport wrote.
            stream.SetLength(stream.Position);
        }

        private static bool ShouldTruncate(Stream stream, bool exported)
        {
            // Only successful exports to FileStream instances are truncated; other stream types
            // are left at their length.
            return exported && stream != null && stream is FileStream;
        }
    }
}
