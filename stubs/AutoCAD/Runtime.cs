// Stand-in for the AutoCAD API (Autodesk.AutoCAD.Runtime): add-in attributes, the API's exception, RX classes.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags { Modal = 0, Transparent = 1, UsePickSet = 2, Redraw = 4, NoPaperSpace = 64, NoMultiple = 128, Session = 2097152 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public CommandMethodAttribute(string globalName, CommandFlags flags) : this(globalName) { Flags = flags; }
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags) : this(globalName, flags) { GroupName = groupName; }
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags) : this(groupName, globalName, flags) { LocalizedNameId = localizedNameId; }
        public string GlobalName { get; }
        public string GroupName { get; }
        public string LocalizedNameId { get; }
        public CommandFlags Flags { get; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class LispFunctionAttribute : Attribute
    {
        public LispFunctionAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    public enum ErrorStatus
    {
        OK = 0, NotImplementedYet = 2, NotApplicable = 3, InvalidInput = 4, OutOfMemory = 6, InvalidIndex = 10, KeyNotFound = 12,
        DuplicateKey = 13, InvalidKey = 14, NullObjectId = 16, NotOpenForWrite = 79, WasErased = 85, DuplicateRecordName = 117,
        NoActiveTransactions = 126, NotInDatabase = 132, RegappIdNotFound = 159, FileNotFound = 205, InvalidDxfCode = 41,
        UserBreak = 60, NotTopTransaction = 127, AlreadyInDb = 118, DegenerateGeometry = 92, NoDocument = 363, WrongObjectType = 63
    }

    public class Exception : System.Exception
    {
        public Exception() : this(ErrorStatus.NotApplicable) { }
        public Exception(ErrorStatus status) : base("e" + status) { ErrorStatus = status; }
        public Exception(ErrorStatus status, string message) : base(message) { ErrorStatus = status; }
        public ErrorStatus ErrorStatus { get; }
    }

    public enum LispDataType { None = 5000, Double = 5001, Point2d = 5002, Int16 = 5003, Angle = 5004, Text = 5005, ObjectId = 5006, SelectionSet = 5007, Orientation = 5008, Point3d = 5009, Int32 = 5010, Void = 5014, ListBegin = 5016, ListEnd = 5017, DottedPair = 5018, Nil = 5019, T_atom = 5021 }

    /// <summary>Run-time class of an API object: its name and DXF name.</summary>
    public class RXClass
    {
        static readonly Dictionary<Type, RXClass> classes = new Dictionary<Type, RXClass>();
        static readonly Dictionary<string, string> dxf = new Dictionary<string, string>
        {
            { "Polyline", "LWPOLYLINE" }, { "Polyline2d", "POLYLINE" }, { "Polyline3d", "POLYLINE" }, { "Line", "LINE" }, { "DBPoint", "POINT" },
            { "Circle", "CIRCLE" }, { "Arc", "ARC" }, { "DBText", "TEXT" }, { "MText", "MTEXT" }, { "Hatch", "HATCH" }, { "BlockReference", "INSERT" },
            { "Table", "ACAD_TABLE" }, { "Xrecord", "XRECORD" }, { "DBDictionary", "DICTIONARY" }, { "Spline", "SPLINE" }, { "Solid", "SOLID" },
            { "Ellipse", "ELLIPSE" }, { "AttributeReference", "ATTRIB" }, { "AttributeDefinition", "ATTDEF" }, { "RasterImage", "IMAGE" },
        };
        RXClass(Type t) { Type = t; }
        internal Type Type { get; }
        public string Name => "AcDb" + Type.Name.Replace("DB", "");
        public string DxfName => dxf.TryGetValue(Type.Name, out var n) ? n : Type.Name.ToUpperInvariant();
        public RXClass MyParent => Type.BaseType == null || Type.BaseType == typeof(object) ? null : GetClass(Type.BaseType);
        public bool IsDerivedFrom(RXClass other) => other.Type.IsAssignableFrom(Type);
        public static RXClass GetClass(Type t)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(t, out var c)) classes[t] = c = new RXClass(t);
                return c;
            }
        }
    }

    public abstract partial class RXObject : MarshalByRefObject, IDisposable
    {
        public RXClass GetRXClass() => RXClass.GetClass(GetType());
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Only the flag is set here, where AutoCAD's wrappers also release the native object they
        /// hold.
        /// </summary>
        public virtual void Dispose() { IsDisposed = true; }
    }

    public abstract class DisposableWrapper : RXObject { }

    /// <summary>The status-bar progress meter; this host prints its start and end.</summary>
    public class ProgressMeter : IDisposable
    {
        int limit, pos;
        public void SetLimit(int max) { limit = max; }
        public void Start() { Start(""); }
        /// <summary>
        /// Only the name reaches the console here; steps and Stop show nothing, unlike AutoCAD's
        /// status-bar meter.
        /// </summary>
        public void Start(string name) { pos = 0; if (name != "") Console.WriteLine(name); }
        public void MeterProgress() { pos++; }
        public void Stop() { }
        public void Dispose() { }
    }
}
