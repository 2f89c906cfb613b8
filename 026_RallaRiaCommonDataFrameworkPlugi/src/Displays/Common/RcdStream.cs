// Written for 026 (defined nowhere in the source): the base of the card's XML streams (the spatial
// catalogs and the setup and log files). The stream is its own xsd-generated document: import reads the
// file with the stream's XmlSerializer into a new T and hands it to SetData, export writes this object
// after SetModelData has put the model lists into the generated arrays; both check the XML against the
// stream's schemas when asked to validate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>
    /// T is the concrete stream itself. An import has the serializer build a new T and then moves
    /// that object's content into this instance, so the instance the card holds keeps its paths and
    /// creators.
    /// </summary>
    public abstract class RcdStream<T> : TargetStream, IRcdStream, IEntityProcessor where T : RcdStream<T>
    {
        /// <summary>
        /// Passing false means no byte order mark is written at the start of exported files.
        /// </summary>
        public static readonly Encoding DefaultEncoding = new UTF8Encoding(false);

        /// <summary>For the XmlSerializer, which creates the object that an import reads.</summary>
        protected RcdStream()
            : base(Guid.Empty, null, null, null, false, false, false, null, null, null)
        {
            // The import later replaces this object's type and encoding with those of the stream
            // that reads it, through SetRcdStreamProperties.
            Encoding = DefaultEncoding;
        }

        protected RcdStream(TargetStreamType type, Guid hostId, string cardPath, string filePath,
            bool canImport, bool canExport, Encoding encoding, FileStreamCreator importCreator,
            ExportFileStreamCreator exportCreator, RcdCardModelCreator cardModelCreator,
            GlobalVersionFile globalVersionFile, DisplayInfo currentDisplayInfo)
            : base(hostId, cardPath, filePath, Path.GetFileNameWithoutExtension(filePath), canImport, canExport, true,
                importCreator, exportCreator, currentDisplayInfo)
        {
            Type = type;
            Encoding = encoding;
            CardModelCreator = cardModelCreator;
            GlobalVersionFile = globalVersionFile;
        }

        [Category(GeneralCategory)]
        [XmlIgnore]
        public TargetStreamType Type { get; private set; }

        [Browsable(false)]
        [XmlIgnore]
        public Encoding Encoding { get; private set; }

        [Browsable(false)]
        [XmlIgnore]
        public RcdCardModelCreator CardModelCreator { get; private set; }

        [Browsable(false)]
        [XmlIgnore]
        public GlobalVersionFile GlobalVersionFile { get; private set; }

        [Category(VersionCategory)]
        [XmlIgnore]
        public abstract IFileSchemaVersion FileSchemaVersion { get; }

        [Category(VersionCategory)]
        [XmlIgnore]
        public abstract ISourceAppVersionInfo SourceAppVersion { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public override bool CanCopy
        {
            get { return true; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public override bool CanDelete
        {
            get { return true; }
        }

        public override bool SupportsExport(DisplayInfo displayInfo, out string reasonNotSupported)
        {
            reasonNotSupported = null;
            return true;
        }

        public virtual void SetReferences() { }

        public virtual bool ValidateReferences(ICollection<string> errors)
        {
            return errors.Count == 0;
        }

        public override void Release()
        {
            base.Release();
            Cleanup();
        }

        protected abstract XmlSerializer Serializer { get; }

        protected abstract XmlSerializerNamespaces Namespaces { get; }

        protected abstract XmlSchemaSet Schemas { get; }

        [Browsable(false)]
        [XmlIgnore]
        protected override bool InternalImportNeeded
        {
            get { return true; }
        }

        /// <summary>Takes the content of an object read from the file.</summary>
        protected abstract void SetData(T obj, bool isInternal);

        /// <summary>Gives another object of this stream's type this stream's paths and settings.</summary>
        protected abstract void SetTargetStreamProperties(T obj);

        /// <summary>Puts the model lists into the generated arrays before an export.</summary>
        protected abstract void SetModelData(DisplayInfo displayInfo);

        protected abstract void Cleanup();

        protected void SetRcdStreamProperties(TargetStreamType type, Encoding encoding)
        {
            Type = type;
            Encoding = encoding;
        }

        protected override void DoImport(Stream stream, bool validate, bool isInternal)
        {
            // The validation handler adds to Errors while the file is read, so errors left from an
            // earlier call would fail this import.
            Errors.Clear();
            T obj;
            // The StreamReader decodes the bytes with this stream's Encoding, unless the file
            // starts with a byte order mark. The encoding named in the XML declaration is not
            // used.
            using (XmlReader reader = XmlReader.Create(new StreamReader(stream, Encoding), ReaderSettings(validate)))
            {
                try
                {
                    obj = (T)Serializer.Deserialize(reader);
                }
                catch (InvalidOperationException e) when (e.InnerException is XmlException)
                {
                    // A file that is not well-formed XML is reported as such, as the card's readers expect.
                    throw e.InnerException;
                }
            }
            // Schema errors are thrown only after the whole file is read, so all of them are
            // reported together. When any are found, nothing of the file reaches this stream.
            ThrowIfErrors();
            // Order matters. The read object first gets this stream's settings, then its content
            // moves here. References are resolved only once the new content is in place.
            SetTargetStreamProperties(obj);
            SetData(obj, isInternal);
            SetReferences();
        }

        protected override void DoExport(Stream stream, bool validate)
        {
            // The serializer writes the generated arrays, so the model lists have to be copied
            // into them before serializing.
            SetModelData(CurrentDisplayInfo);
            byte[] xml = Serialize();
            if (validate)
            {
                Errors.Clear();
                // The bytes that will be written are read back, so the check covers exactly the
                // output. When there are errors, the stream receives nothing.
                ReadAll(xml, true);
                ValidateReferences(Errors);
                ThrowIfErrors();
            }
            stream.Write(xml, 0, xml.Length);
        }

        protected override void DoExport(DisplayInfo display, bool validate, Guid hostId)
        {
            string createdDir;
            string createdFile;
            using (FileStream stream = ExportCreator(FilePath, out createdDir, out createdFile))
            {
                Export(stream, validate, display);
            }
        }

        /// <summary>
        /// This serializes without writing anything. Errors is copied so that a later Clear does
        /// not empty the list handed out.
        /// </summary>
        protected override bool DoValidation(out ICollection<string> errors)
        {
            Errors.Clear();
            SetModelData(CurrentDisplayInfo);
            ReadAll(Serialize(), true);
            ValidateReferences(Errors);
            errors = new List<string>(Errors);
            return errors.Count == 0;
        }

        /// <summary>
        /// The client/farm/field name that the file names (in AliasFormat), or the given alias while
        /// the file is not written or names none of them.
        /// </summary>
        protected string GetAlias(string defaultAlias, Func<Stream, RcdXpathUtil> xpathUtilCreator)
        {
            // Before the first export there is no file to read the names from.
            if (!IsExported)
            {
                return defaultAlias;
            }
            using (FileStream stream = ImportCreator(FilePath))
            {
                RcdXpathUtil util = xpathUtilCreator(stream);
                // Only the client, farm and field names count. A task name alone still gives the
                // default alias.
                if (string.IsNullOrEmpty(util.ClientName) && string.IsNullOrEmpty(util.FarmName) && string.IsNullOrEmpty(util.FieldName))
                {
                    return defaultAlias;
                }
                return GetCfftName(util.ClientName, util.FarmName, util.FieldName, util.TaskName);
            }
        }

        /// <summary>The file to import: this one, or a converted copy when the file is of an older schema.</summary>
        protected string DoXmlConversion(RcdXpathUtil xpathUtil, FileHandler converter)
        {
            return DoXmlConversion(xpathUtil, util => !util.IsValid, converter);
        }

        protected string DoXmlConversion<TXpathUtil>(TXpathUtil xpathUtil, Func<TXpathUtil, bool> needsConversion, FileHandler converter)
            where TXpathUtil : RallaRia.CommonDataFramework.Plugins.RCD.Core.Util.XpathUtil
        {
            // The file at FilePath is imported as it is unless needsConversion asks for a
            // converted copy.
            return needsConversion(xpathUtil) ? SafeConvert(FilePath, converter) : FilePath;
        }

        protected void ImportSpatialLayer(ISpatialItem item)
        {
            if (item != null)
            {
                item.ImportSpatialLayer();
            }
        }

        protected void ExportSpatialLayer(ISpatialItem item)
        {
            if (item != null)
            {
                item.ExportSpatialLayer();
            }
        }

        protected void CopySpatialItem(ISpatialItem item, string cardPath, bool overwrite)
        {
            if (item != null)
            {
                item.Copy(cardPath, overwrite);
            }
        }

        protected void DeleteSpatialItem(ISpatialItem item)
        {
            if (item != null)
            {
                item.Delete();
            }
        }

        protected void ImportSpatialLayers<TItem>(IEnumerable<TItem> items) where TItem : ISpatialItem
        {
            ForEach(items, item => ImportSpatialLayer(item));
        }

        protected void ExportSpatialLayers<TItem>(IEnumerable<TItem> items) where TItem : ISpatialItem
        {
            ForEach(items, item => ExportSpatialLayer(item));
        }

        protected void CopySpatialItems<TItem>(IEnumerable<TItem> items, string cardPath, bool overwrite) where TItem : ISpatialItem
        {
            ForEach(items, item => CopySpatialItem(item, cardPath, overwrite));
        }

        protected void DeleteSpatialItems<TItem>(IEnumerable<TItem> items) where TItem : ISpatialItem
        {
            ForEach(items, item => DeleteSpatialItem(item));
        }

        protected IEnumerable<FileInfo> GetAssociatedFiles<TItem>(IEnumerable<TItem> items) where TItem : ISpatialItem
        {
            // The items are gathered once at call time. A null list gives no files, and null items
            // are skipped.
            return items == null ? Enumerable.Empty<FileInfo>() : items.Where(item => item != null).SelectMany(item => item.GetAssociatedFiles()).ToList();
        }

        protected IEnumerable<FileInfo> GetAssociatedFiles(ISpatialItem item)
        {
            return item == null ? Enumerable.Empty<FileInfo>() : item.GetAssociatedFiles();
        }

        /// <summary>Removes the folder when nothing is left in it.</summary>
        protected static void DeleteIfContainsNoFilesOrDirectories(string directory)
        {
            // Only an existing, empty folder is deleted, so the non-recursive Directory.Delete
            // never meets content.
            if (Directory.Exists(directory) && !Directory.EnumerateFileSystemEntries(directory).Any())
            {
                Directory.Delete(directory);
            }
        }

        private static void ForEach<TItem>(IEnumerable<TItem> items, Action<TItem> action)
        {
            if (items != null)
            {
                // The items are copied first, so an action that changes the source collection does
                // not break the loop.
                foreach (TItem item in items.ToList())
                {
                    action(item);
                }
            }
        }

        private byte[] Serialize()
        {
            using (var memory = new MemoryStream())
            {
                // The writer's Encoding sets both the bytes and the declared encoding. With
                // DefaultEncoding this is UTF-8 without a byte order mark.
                var settings = new XmlWriterSettings { Encoding = Encoding, Indent = true };
                using (XmlWriter writer = XmlWriter.Create(memory, settings))
                {
                    Serializer.Serialize(writer, this, Namespaces);
                }
                // The writer has been disposed at this point, so all of its buffered output is in
                // the memory stream.
                return memory.ToArray();
            }
        }

        private void ReadAll(byte[] xml, bool validate)
        {
            using (XmlReader reader = XmlReader.Create(new MemoryStream(xml), ReaderSettings(validate)))
            {
                // The document is read to the end only to raise the schema validation events.
                while (reader.Read()) { }
            }
        }

        private XmlReaderSettings ReaderSettings(bool validate)
        {
            var settings = new XmlReaderSettings();
            // When a stream has no schemas, validation is skipped even if it was asked for. The
            // XML must still be well-formed.
            if (validate && Schemas != null)
            {
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = Schemas;
                settings.ValidationEventHandler += ValidationHandler;
            }
            return settings;
        }

        private void ThrowIfErrors()
        {
            if (Errors.Count > 0)
            {
                throw new ValidationException(ModelUtil.FormError(Errors));
            }
        }
    }
}
