// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices): an in-memory drawing database with handles,
// object ids, symbol tables, dictionaries, Xrecords, XData and transactions that commit or abort.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }

    public struct Handle
    {
        public Handle(long value) { Value = value; }
        public long Value { get; }
        public override string ToString() => Value.ToString("X");
        public static bool operator ==(Handle a, Handle b) => a.Value == b.Value;
        public static bool operator !=(Handle a, Handle b) => a.Value != b.Value;
        public override bool Equals(object o) => o is Handle h && h.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
    }

    /// <summary>Refers to one object of a database; here it holds the object itself.</summary>
    public struct ObjectId : IComparable<ObjectId>
    {
        internal readonly DBObject obj;
        internal ObjectId(DBObject o) { obj = o; }
        public static ObjectId Null => default(ObjectId);
        public bool IsNull => obj == null;
        public bool IsValid => obj != null && obj.Database != null;
        public bool IsErased => obj != null && obj.IsErased;
        public Handle Handle => obj?.Handle ?? new Handle(0);
        public Database Database => obj?.Database;
        public RXClass ObjectClass => obj == null ? null : RXClass.GetClass(obj.GetType());
        public DBObject GetObject(OpenMode mode) => GetObject(mode, false);
        public DBObject GetObject(OpenMode mode, bool openErased) => GetObject(mode, openErased, false);
        public DBObject GetObject(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (obj == null) throw new AcException(ErrorStatus.NullObjectId);
            var tr = obj.Database?.TransactionManager.TopTransaction ?? throw new AcException(ErrorStatus.NoActiveTransactions);
            return tr.GetObject(this, mode, openErased);
        }
        [Obsolete] public DBObject Open(OpenMode mode) => Open(mode, false, false);
        [Obsolete] public DBObject Open(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (obj == null) throw new AcException(ErrorStatus.NullObjectId);
            if (obj.IsErased && !openErased) throw new AcException(ErrorStatus.WasErased);
            return obj;
        }
        public int CompareTo(ObjectId other) => Handle.Value.CompareTo(other.Handle.Value);
        public static bool operator ==(ObjectId a, ObjectId b) => ReferenceEquals(a.obj, b.obj);
        public static bool operator !=(ObjectId a, ObjectId b) => !ReferenceEquals(a.obj, b.obj);
        public override bool Equals(object o) => o is ObjectId i && i == this;
        public override int GetHashCode() => obj?.GetHashCode() ?? 0;
        public override string ToString() => "(" + Handle + ")";
    }

    public class ObjectIdCollection : List<ObjectId>, IDisposable
    {
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) : base(ids) { }
        public void Dispose() { }
    }

    public class DBObjectCollection : List<DBObject>, IDisposable
    {
        public void Dispose() { }
    }

    public class DBObject : RXObject, ICloneable
    {
        internal TypedValue[] xdata = new TypedValue[0];
        internal bool erased;
        public Database Database { get; internal set; }
        public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
        public ObjectId Id => ObjectId;
        public Handle Handle { get; internal set; }
        public ObjectId OwnerId { get; internal set; }
        public bool IsErased => erased;
        public bool IsNewObject => Database == null;
        public ObjectId ExtensionDictionary { get; internal set; }

        internal void Track() { Database?.TransactionManager.TopTransaction?.Track(this); }
        public void UpgradeOpen() { Track(); }
        public void Erase() => Erase(true);
        public void Erase(bool erasing) { Track(); erased = erasing; }
        public void Close() { }
        /// <summary>
        /// Cancel does nothing in this stub, so changes made since the object was opened stay in
        /// place. In AutoCAD, Cancel discards them.
        /// </summary>
        public void Cancel() { }

        public void CreateExtensionDictionary()
        {
            if (!ExtensionDictionary.IsNull) return;
            if (Database == null) throw new AcException(ErrorStatus.NotInDatabase);
            Track();
            var d = new DBDictionary { OwnerId = ObjectId };
            ExtensionDictionary = Database.Register(d);
        }

        /// <summary>Extended data: groups, each starting with its application's name (1001), for registered applications.</summary>
        public ResultBuffer XData
        {
            get => xdata.Length == 0 ? null : new ResultBuffer(xdata);
            set
            {
                var groups = Groups(value?.AsArray() ?? new TypedValue[0]);
                foreach (var app in groups.Keys)
                    if (Database != null && !Database.RegApps.Has(app)) throw new AcException(ErrorStatus.RegappIdNotFound);
                Track();
                var kept = Groups(xdata).Where(g => !groups.ContainsKey(g.Key));
                xdata = kept.Concat(groups.Where(g => g.Value.Length > 1)).SelectMany(g => g.Value).ToArray();
            }
        }
        static Dictionary<string, TypedValue[]> Groups(TypedValue[] values)
        {
            var r = new Dictionary<string, TypedValue[]>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i].TypeCode != (short)DxfCode.ExtendedDataRegAppName) continue;
                int j = i + 1;
                while (j < values.Length && values[j].TypeCode != (short)DxfCode.ExtendedDataRegAppName) j++;
                r[(string)values[i].Value] = values.Skip(i).Take(j - i).ToArray();
            }
            return r;
        }
        public ResultBuffer GetXDataForApplication(string appName) =>
            Groups(xdata).TryGetValue(appName, out var g) ? new ResultBuffer(g) : null;

        /// <summary>A copy of the object's state (for a transaction's undo); classes holding collections copy them too.</summary>
        internal virtual DBObject Snapshot() => (DBObject)MemberwiseClone();
        internal void RestoreFrom(DBObject saved)
        {
            for (var t = GetType(); t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(this, f.GetValue(saved));
        }
        public virtual object Clone()
        {
            var c = Snapshot();
            c.Database = null; c.Handle = default; c.OwnerId = ObjectId.Null; c.ExtensionDictionary = ObjectId.Null; c.erased = false;
            return c;
        }
        /// <summary>Prints the object, as the LIST command does.</summary>
        public virtual void List()
        {
            var ed = ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument?.Editor;
            foreach (var line in ListLines()) { if (ed != null) ed.WriteMessage("\n" + line); else Console.WriteLine(line); }
        }
        internal virtual IEnumerable<string> ListLines()
        {
            yield return string.Format("{0,20}  {1}", GetRXClass().DxfName, this is Entity e ? "Layer: \"" + e.Layer + "\"" : "");
            yield return string.Format("{0,26}{1}", "Handle = ", Handle.ToString().ToLowerInvariant());
        }
    }

    public partial class Database : DBObject
    {
        readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        long handseed = 1;
        readonly Dictionary<string, object> vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Database() : this(true, true) { }
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            if (!buildDefaultDrawing) return;
            BlockTableId = Register(new BlockTable());
            LayerTableId = Register(new LayerTable());
            TextStyleTableId = Register(new TextStyleTable());
            LinetypeTableId = Register(new LinetypeTable());
            RegAppTableId = Register(new RegAppTable());
            DimStyleTableId = Register(new DimStyleTable());
            ViewTableId = Register(new ViewTable());
            ViewportTableId = Register(new ViewportTable());
            UcsTableId = Register(new UcsTable());
            var nod = new DBDictionary();
            NamedObjectsDictionaryId = Register(nod);
            nod.SetAt("ACAD_GROUP", new DBDictionary());
            LayoutDictionaryId = nod.SetAt("ACAD_LAYOUT", new DBDictionary());
            TableStyleDictionaryId = nod.SetAt("ACAD_TABLESTYLE", new DBDictionary());
            Tablestyle = ((DBDictionary)TableStyleDictionaryId.obj).SetAt("Standard", new TableStyle());
            PlotSettingsDictionaryId = nod.SetAt("ACAD_PLOTSETTINGS", new DBDictionary());
            var bt = (BlockTable)BlockTableId.obj;
            CurrentSpaceId = bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            bt.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
            Clayer = ((LayerTable)LayerTableId.obj).Add(new LayerTableRecord { Name = "0", Color = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, 7) });
            Textstyle = ((TextStyleTable)TextStyleTableId.obj).Add(new TextStyleTableRecord { Name = "Standard", FileName = "txt" });
            var lt = (LinetypeTable)LinetypeTableId.obj;
            lt.Add(new LinetypeTableRecord { Name = "ByBlock" });
            lt.Add(new LinetypeTableRecord { Name = "ByLayer" });
            Celtype = lt.Add(new LinetypeTableRecord { Name = "Continuous" });
            RegApps.Add(new RegAppTableRecord { Name = "ACAD" });
            ((DimStyleTable)DimStyleTableId.obj).Add(new DimStyleTableRecord { Name = "Standard" });
            ((ViewportTable)ViewportTableId.obj).Add(new ViewportTableRecord { Name = "*Active" });
        }

        internal ObjectId Register(DBObject o)
        {
            if (o.Database != null) throw new AcException(ErrorStatus.AlreadyInDb);
            o.Database = this;
            o.Handle = new Handle(handseed++);
            objects[o.Handle.Value] = o;
            TransactionManager.TopTransaction?.Created(o);
            return o.ObjectId;
        }
        internal void Unregister(DBObject o) { objects.Remove(o.Handle.Value); o.erased = true; }
        internal RegAppTable RegApps => (RegAppTable)RegAppTableId.obj;
        internal IEnumerable<DBObject> Objects => objects.Values;

        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId TextStyleTableId { get; }
        public ObjectId LinetypeTableId { get; }
        public ObjectId RegAppTableId { get; }
        public ObjectId DimStyleTableId { get; }
        public ObjectId ViewTableId { get; }
        public ObjectId ViewportTableId { get; }
        public ObjectId UcsTableId { get; }
        public ObjectId NamedObjectsDictionaryId { get; }
        public ObjectId LayoutDictionaryId { get; }
        public ObjectId TableStyleDictionaryId { get; }
        public ObjectId PlotSettingsDictionaryId { get; }
        public ObjectId CurrentSpaceId { get; set; }
        public ObjectId Clayer { get; set; }
        public ObjectId Textstyle { get; set; }
        public ObjectId Celtype { get; set; }
        public ObjectId Tablestyle { get; set; }
        public Handle Handseed => new Handle(handseed);
        public string Filename { get; internal set; } = "";
        public int Pdmode { get => Var("PDMODE", 0); set => vars["PDMODE"] = value; }
        public double Pdsize { get => Var("PDSIZE", 0.0); set => vars["PDSIZE"] = value; }
        public double Ltscale { get => Var("LTSCALE", 1.0); set => vars["LTSCALE"] = value; }
        public double Textsize { get => Var("TEXTSIZE", 2.5); set => vars["TEXTSIZE"] = value; }
        public int Luprec { get => Var("LUPREC", 4); set => vars["LUPREC"] = value; }
        public bool TileMode { get => Var("TILEMODE", true); set => vars["TILEMODE"] = value; }
        public bool LineWeightDisplay { get => Var("LWDISPLAY", false); set => vars["LWDISPLAY"] = value; }
        /// <summary>
        /// These are always the world X and Y axes in this stub. AutoCAD reports the axes of the
        /// current UCS.
        /// </summary>
        public Vector3d Ucsxdir => Vector3d.XAxis;
        public Vector3d Ucsydir => Vector3d.YAxis;
        T Var<T>(string name, T dflt) => vars.TryGetValue(name, out var v) ? (T)Convert.ChangeType(v, typeof(T)) : dflt;

        /// <summary>Extents of the entities in model space.</summary>
        public Point3d Extmin => Extents()?.MinPoint ?? new Point3d(1e20, 1e20, 1e20);
        public Point3d Extmax => Extents()?.MaxPoint ?? new Point3d(-1e20, -1e20, -1e20);
        Extents3d? Extents()
        {
            Extents3d? r = null;
            foreach (var id in (BlockTableRecord)((BlockTable)BlockTableId.obj)[BlockTableRecord.ModelSpace].obj)
            {
                if (!(id.obj is Entity e) || e.IsErased) continue;
                var x = e.GeometricExtents;
                if (r == null) r = x; else { var y = r.Value; y.AddExtents(x); r = y; }
            }
            return r;
        }
        /// <summary>
        /// This is an empty body, unlike AutoCAD, which recomputes the stored drawing extents here.
        /// Extmin and Extmax in this stub are computed afresh on every read, so they never go
        /// stale.
        /// </summary>
        public void UpdateExt(bool bestFit) { }
        public DatabaseSummaryInfo SummaryInfo { get; set; } = new DatabaseSummaryInfoBuilder().ToDatabaseSummaryInfo();

        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier) =>
            objects.TryGetValue(objHandle.Value, out var o) ? o.ObjectId : throw new AcException(ErrorStatus.InvalidInput);
        public bool TryGetObjectId(Handle objHandle, out ObjectId id)
        {
            id = objects.TryGetValue(objHandle.Value, out var o) ? o.ObjectId : ObjectId.Null;
            return !id.IsNull;
        }
        /// <summary>This stand-in keeps drawings in memory only: it reads no DWG file.</summary>
        public void ReadDwgFile(string fileName, System.IO.FileShare share, bool allowCPConversion, string password) =>
            throw new AcException(ErrorStatus.FileNotFound, "This AutoCAD stand-in reads no DWG file: " + fileName);
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password) =>
            ReadDwgFile(fileName, System.IO.FileShare.Read, allowCPConversion, password);
        public void CloseInput(bool closeFile) { }
        public override void Dispose() { base.Dispose(); }
        /// <summary>A new block named <paramref name="blockName"/> holding copies of the source drawing's model space.</summary>
        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            var block = new BlockTableRecord { Name = blockName };
            var id = ((BlockTable)BlockTableId.obj).Add(block);
            foreach (var e in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(dataBase).obj) block.AppendEntity((Entity)e.obj.Clone());
            return id;
        }
        /// <summary>Copies of the entities, appended to the block <paramref name="owner"/> (of this or another drawing).</summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId owner, IdMapping idMap, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            // Only entities that are not erased are copied here; other objects in the list are
            // skipped. The cloning rule and deferTranslation are ignored. AutoCAD also clones
            // non-entity objects and the records they refer to, and it applies the
            // DuplicateRecordCloning rule.
            var block = (BlockTableRecord)owner.obj;
            foreach (ObjectId source in identifiers)
                if (source.obj is Entity e && !e.IsErased) idMap.Add(new IdPair(source, block.AppendEntity((Entity)e.Clone()), true));
        }
        /// <summary>Copies of the entities, appended to the block <paramref name="owner"/> of this drawing.</summary>
        public void DeepCloneObjects(ObjectIdCollection identifiers, ObjectId owner, IdMapping idMap, bool deferXlation) =>
            WblockCloneObjects(identifiers, owner, idMap, DuplicateRecordCloning.Ignore, deferXlation);
        /// <summary>This stand-in keeps drawings in memory only: it writes no DWG file.</summary>
        public void SaveAs(string fileName, DwgVersion version) =>
            throw new AcException(ErrorStatus.FileNotFound, "This AutoCAD stand-in writes no DWG file: " + fileName);
    }

    public enum FileOpenMode { OpenForReadAndReadShare = 1, OpenForReadAndWriteNoShare = 2, OpenForReadAndAllShare = 3, OpenTryForReadShare = 4 }
    public enum DwgVersion { Current = 33, Newest = 33, AC1015 = 23, AC1021 = 27, AC1024 = 29, AC1027 = 31, AC1032 = 33 }
    public enum DuplicateRecordCloning { NotApplicable = 0, Ignore = 1, Replace = 2, MangleName = 4 }

    public static class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
        public static HostServices Current { get; } = new HostServices();
        public class HostServices
        {
            public string MachineRegistryProductRootKey => @"Software\Autodesk\AutoCAD\R24.0\ACAD-7101:409";
            /// <summary>
            /// This always returns false here, so a loop that polls it never sees a cancel. In
            /// AutoCAD it reports whether the user pressed Escape.
            /// </summary>
            public bool UserBreak() => false;
        }
    }

    public static class SymbolUtilityServices
    {
        public static ObjectId GetBlockModelSpaceId(Database db) => ((BlockTable)db.BlockTableId.obj)[BlockTableRecord.ModelSpace];
        public static string GetBlockNameFromInsertPathName(string path) => System.IO.Path.GetFileNameWithoutExtension(path.Replace('\\', '/'));
    }

    public class TransactionManager : RXObject
    {
        readonly Database db;
        internal readonly List<Transaction> stack = new List<Transaction>();
        internal TransactionManager(Database db) { this.db = db; }
        public Transaction TopTransaction => stack.Count == 0 ? null : stack[stack.Count - 1];
        public int NumberOfActiveTransactions => stack.Count;
        public Transaction StartTransaction() { var t = new Transaction(this); stack.Add(t); return t; }
        public Transaction StartOpenCloseTransaction() => StartTransaction();
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) => TopTransaction?.AddNewlyCreatedDBObject(obj, add);
        public DBObject GetObject(ObjectId id, OpenMode mode) => (TopTransaction ?? throw new AcException(ErrorStatus.NoActiveTransactions)).GetObject(id, mode);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => (TopTransaction ?? throw new AcException(ErrorStatus.NoActiveTransactions)).GetObject(id, mode, openErased);
        /// <summary>
        /// This is an empty body in this stub, unlike AutoCAD, which queues the changed objects for
        /// a screen update.
        /// </summary>
        public void QueueForGraphicsFlush() { }
        public void FlushGraphics() { }
        public void EnableGraphicsFlush(bool enable) { }
    }

    /// <summary>Keeps the state of each object it opens; Abort (or Dispose without Commit) puts it back and drops new objects.</summary>
    public class Transaction : RXObject
    {
        readonly Dictionary<DBObject, DBObject> saved = new Dictionary<DBObject, DBObject>();
        readonly List<DBObject> created = new List<DBObject>();
        bool done;
        internal Transaction(TransactionManager tm) { TransactionManager = tm; }
        public TransactionManager TransactionManager { get; }

        internal void Track(DBObject o) { if (o.Database != null && !saved.ContainsKey(o) && !created.Contains(o)) saved[o] = o.Snapshot(); }
        internal void Created(DBObject o) { if (!created.Contains(o)) created.Add(o); }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);
        /// <summary>
        /// forceOpenOnLockedLayer is dropped here, so an entity on a locked layer opens for write.
        /// AutoCAD refuses that unless the flag is set.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) => GetObject(id, mode, openErased);
        /// <summary>
        /// The mode is ignored in this stub. Every opened object is tracked for undo, and writing
        /// to one opened ForRead raises no error. AutoCAD throws eNotOpenForWrite in that case.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (id.IsNull) throw new AcException(ErrorStatus.NullObjectId);
            if (id.obj.IsErased && !openErased) throw new AcException(ErrorStatus.WasErased);
            Track(id.obj);
            return id.obj;
        }
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (obj.Database == null) throw new AcException(ErrorStatus.NotInDatabase);
            Created(obj);
        }
        public DBObject[] GetAllObjects() => saved.Keys.Concat(created).ToArray();

        public void Commit()
        {
            End();
            var outer = TransactionManager.TopTransaction;
            if (outer == null) return;
            foreach (var s in saved) if (!outer.saved.ContainsKey(s.Key) && !outer.created.Contains(s.Key)) outer.saved[s.Key] = s.Value;
            foreach (var c in created) outer.Created(c);
        }
        public void Abort()
        {
            End();
            foreach (var s in saved) s.Key.RestoreFrom(s.Value);
            foreach (var c in created) c.Database?.Unregister(c);
        }
        void End()
        {
            if (done) throw new AcException(ErrorStatus.NotTopTransaction);
            if (TransactionManager.TopTransaction != this) throw new AcException(ErrorStatus.NotTopTransaction);
            done = true;
            TransactionManager.stack.RemoveAt(TransactionManager.stack.Count - 1);
        }
        public override void Dispose()
        {
            if (!done) Abort();
            base.Dispose();
        }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = "";
    }

    /// <summary>A table of named records, looked up by name without regard to case.</summary>
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        internal List<ObjectId> records = new List<ObjectId>();
        internal override DBObject Snapshot() { var s = (SymbolTable)base.Snapshot(); s.records = new List<ObjectId>(records); return s; }
        IEnumerable<ObjectId> Live => records.Where(r => !r.IsErased);
        public bool Has(string name) => Live.Any(r => string.Equals(((SymbolTableRecord)r.obj).Name, name, StringComparison.OrdinalIgnoreCase));
        public bool Has(ObjectId id) => Live.Contains(id);
        public ObjectId this[string name] =>
            Live.FirstOrDefault(r => string.Equals(((SymbolTableRecord)r.obj).Name, name, StringComparison.OrdinalIgnoreCase)) is var id && !id.IsNull
                ? id : throw new AcException(ErrorStatus.KeyNotFound);
        public ObjectId Add(SymbolTableRecord record)
        {
            if (Has(record.Name)) throw new AcException(ErrorStatus.DuplicateRecordName);
            if (Database == null) throw new AcException(ErrorStatus.NotInDatabase);
            Track();
            var id = Database.Register(record);
            record.OwnerId = ObjectId;
            records.Add(id);
            return id;
        }
        public IEnumerator<ObjectId> GetEnumerator() => Live.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BlockTable : SymbolTable { }
    public class LayerTable : SymbolTable { public void GenerateUsageData() { } }
    public class TextStyleTable : SymbolTable { }
    public class LinetypeTable : SymbolTable { }
    public class RegAppTable : SymbolTable { }
    public class DimStyleTable : SymbolTable { }
    public class ViewTable : SymbolTable { }
    public class ViewportTable : SymbolTable { }
    public class UcsTable : SymbolTable { }

    public partial class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";
        internal List<ObjectId> entities = new List<ObjectId>();
        internal override DBObject Snapshot() { var s = (BlockTableRecord)base.Snapshot(); s.entities = new List<ObjectId>(entities); return s; }
        public Point3d Origin { get; set; }
        public string Comments { get; set; } = "";
        public bool HasAttributeDefinitions => entities.Any(e => !e.IsErased && e.obj is AttributeDefinition);
        public ObjectId DrawOrderTableId => DrawOrder();
        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null) throw new AcException(ErrorStatus.NotInDatabase);
            Track();
            var id = Database.Register(entity);
            entity.OwnerId = ObjectId;
            entities.Add(id);
            return id;
        }
        public IEnumerator<ObjectId> GetEnumerator() => entities.Where(e => !e.IsErased).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Colors.Color Color { get; set; } = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, 7);
        public bool IsFrozen { get; set; }
        public bool IsOff { get; set; }
        public bool IsLocked { get; set; }
        public string Description { get; set; } = "";
        // A layer given no linetype has Continuous, as in AutoCAD.
        ObjectId linetype;
        public ObjectId LinetypeObjectId { get => linetype.IsNull && Database != null ? ((LinetypeTable)Database.LinetypeTableId.obj)["Continuous"] : linetype; set => linetype = value; }
        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;
        public Colors.Transparency Transparency { get; set; }
    }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        public string FileName { get; set; } = "";
        public string BigFontFileName { get; set; } = "";
        public double TextSize { get; set; }
        public double XScale { get; set; } = 1;
        public double ObliquingAngle { get; set; }
        public GraphicsInterface.FontDescriptor Font { get; set; }
    }

    public class LinetypeTableRecord : SymbolTableRecord
    {
        public string AsciiDescription { get; set; } = "";
        public double PatternLength { get; set; }
    }
    public class RegAppTableRecord : SymbolTableRecord { }
    public class DimStyleTableRecord : SymbolTableRecord { }
    public class UcsTableRecord : SymbolTableRecord { }
    public class ViewportTableRecord : SymbolTableRecord { public int Number => 1; }

    public class ViewTableRecord : SymbolTableRecord
    {
        public Point2d CenterPoint { get; set; }
        public double Height { get; set; } = 10;
        public double Width { get; set; } = 10;
        public Point3d Target { get; set; }
        public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
        public double ViewTwist { get; set; }
    }

    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; }
        public ObjectId Value { get; }
        public string m_key => Key;
        public ObjectId m_value => Value;
    }

    /// <summary>Named objects, sorted by key, looked up without regard to case.</summary>
    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        internal SortedDictionary<string, ObjectId> entries = new SortedDictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);
        internal override DBObject Snapshot() { var s = (DBDictionary)base.Snapshot(); s.entries = new SortedDictionary<string, ObjectId>(entries, StringComparer.OrdinalIgnoreCase); return s; }
        IEnumerable<KeyValuePair<string, ObjectId>> Live => entries.Where(e => !e.Value.IsErased);
        public int Count => Live.Count();
        public bool Contains(string key) => entries.TryGetValue(key, out var id) && !id.IsErased;
        public bool Contains(ObjectId id) => Live.Any(e => e.Value == id);
        public ObjectId GetAt(string key) => Contains(key) ? entries[key] : throw new AcException(ErrorStatus.KeyNotFound);
        public string NameAt(ObjectId id) => Live.FirstOrDefault(e => e.Value == id).Key ?? throw new AcException(ErrorStatus.KeyNotFound);
        public ObjectId SetAt(string key, DBObject value)
        {
            if (Database == null) throw new AcException(ErrorStatus.NotInDatabase);
            Track();
            if (entries.TryGetValue(key, out var old) && old.obj != value && !old.IsErased) old.obj.Erase();
            var id = value.Database == null ? Database.Register(value) : value.ObjectId;
            value.OwnerId = ObjectId;
            entries[key] = id;
            return id;
        }
        public ObjectId Remove(string key)
        {
            var id = GetAt(key);
            Track();
            entries.Remove(key);
            return id;
        }
        public void Remove(ObjectId id) => Remove(NameAt(id));
        public void SetName(string oldName, string newName) { var id = Remove(oldName); entries[newName] = id; }
        public IEnumerator<DBDictionaryEntry> GetEnumerator() => Live.Select(e => new DBDictionaryEntry(e.Key, e.Value)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Xrecord : DBObject
    {
        TypedValue[] data = new TypedValue[0];
        public ResultBuffer Data { get => data.Length == 0 ? null : new ResultBuffer(data); set { Track(); data = value?.AsArray() ?? new TypedValue[0]; } }
        public bool XlateReferences { get; set; } = true;
    }

    public class TableStyle : DBObject
    {
        public string Name { get; set; } = "Standard";
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode) : this(typeCode, null) { }
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public short TypeCode { get; }
        public object Value { get; }
        public override string ToString() => "(" + TypeCode + "," + Value + ")";
    }

    public class ResultBuffer : IEnumerable, IDisposable
    {
        readonly List<TypedValue> values = new List<TypedValue>();
        public ResultBuffer() { }
        public ResultBuffer(params TypedValue[] values) { this.values.AddRange(values); }
        public void Add(TypedValue value) => values.Add(value);
        public void Add(object value) => values.Add((TypedValue)value);
        public TypedValue[] AsArray() => values.ToArray();
        public ResultBufferEnumerator GetEnumerator() => new ResultBufferEnumerator(values);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
        public override string ToString() => "(" + string.Join(" ", values) + ")";
    }

    public class ResultBufferEnumerator : IEnumerator
    {
        readonly List<TypedValue> values;
        int i = -1;
        internal ResultBufferEnumerator(List<TypedValue> v) { values = v; }
        public TypedValue Current => values[i];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++i < values.Count;
        public void Reset() { i = -1; }
    }

    public enum DxfCode
    {
        Invalid = -9999, Operator = -4, Start = 0, Text = 1, XRefPath = 1, BlockName = 2, AttributeTag = 2, SymbolTableName = 2, ShapeName = 2,
        SymbolTableRecordName = 2, Handle = 5, LinetypeName = 6, TextStyleName = 7, LayerName = 8, XCoordinate = 10, YCoordinate = 20,
        ZCoordinate = 30, Elevation = 38, Thickness = 39, Real = 40, TxtSize = 40, Angle = 50, Color = 62, Int16 = 70, PolylineFlag = 70,
        Int32 = 90, Subclass = 100, ControlString = 102, Bool = 290, SoftPointerId = 330, HardPointerId = 340, ExtendedDataAsciiString = 1000,
        ExtendedDataRegAppName = 1001, ExtendedDataControlString = 1002, ExtendedDataLayerName = 1003, ExtendedDataBinaryChunk = 1004,
        ExtendedDataHandle = 1005, ExtendedDataXCoordinate = 1010, ExtendedDataWorldXCoordinate = 1011, ExtendedDataReal = 1040,
        ExtendedDataDist = 1041, ExtendedDataScale = 1042, ExtendedDataInteger16 = 1070, ExtendedDataInteger32 = 1071
    }

    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }
        public void AddPoint(Point3d p)
        {
            MinPoint = new Point3d(Math.Min(MinPoint.X, p.X), Math.Min(MinPoint.Y, p.Y), Math.Min(MinPoint.Z, p.Z));
            MaxPoint = new Point3d(Math.Max(MaxPoint.X, p.X), Math.Max(MaxPoint.Y, p.Y), Math.Max(MaxPoint.Z, p.Z));
        }
        public void AddExtents(Extents3d e) { AddPoint(e.MinPoint); AddPoint(e.MaxPoint); }
        public void TransformBy(Matrix3d m)
        {
            var a = MinPoint; var b = MaxPoint;
            var corners = new[] { a, b, new Point3d(a.X, b.Y, a.Z), new Point3d(b.X, a.Y, a.Z) }.Select(p => p.TransformBy(m)).ToList();
            MinPoint = MaxPoint = corners[0];
            foreach (var p in corners) AddPoint(p);
        }
    }

    public enum LineWeight
    {
        ByLineWeightDefault = -3, ByBlock = -2, ByLayer = -1, LineWeight000 = 0, LineWeight005 = 5, LineWeight009 = 9, LineWeight013 = 13,
        LineWeight015 = 15, LineWeight018 = 18, LineWeight020 = 20, LineWeight025 = 25, LineWeight030 = 30, LineWeight035 = 35,
        LineWeight040 = 40, LineWeight050 = 50, LineWeight053 = 53, LineWeight060 = 60, LineWeight070 = 70, LineWeight080 = 80,
        LineWeight090 = 90, LineWeight100 = 100, LineWeight106 = 106, LineWeight120 = 120, LineWeight140 = 140, LineWeight158 = 158,
        LineWeight200 = 200, LineWeight211 = 211, LineWeight350 = 350, LineWeight600 = 600
    }
}
