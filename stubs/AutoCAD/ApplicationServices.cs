// Stand-in for the AutoCAD API (Autodesk.AutoCAD.ApplicationServices(.Core)): the application, its one document,
// system variables and Lisp symbols as tables the host holds, and modal dialogs shown for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        internal static readonly Dictionary<string, object> SystemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "CMDECHO", (short)1 }, { "FILEDIA", (short)1 }, { "OSMODE", (short)4133 }, { "PICKBOX", (short)3 }, { "PICKADD", (short)2 },
            { "PICKDRAG", (short)2 }, { "COLORTHEME", (short)0 }, { "OLEFRAME", (short)2 }, { "LWDISPLAY", (short)0 }, { "CVPORT", (short)2 },
            { "ATTMODE", (short)1 }, { "SECURELOAD", (short)1 }, { "LISPSYS", (short)1 }, { "DWGNAME", "Drawing1.dwg" }, { "DWGPREFIX", "" },
        };
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static object AcadApplication { get; } = new Interop.AcadApplication();
        public static string Version => "24.0";
        public static event BeginQuitEventHandler BeginQuit;
        internal static void Quit() => BeginQuit?.Invoke(null, EventArgs.Empty);

        /// <summary>A system variable: the drawing's own ones come from its database, the others from the host's table.</summary>
        public static object GetSystemVariable(string name)
        {
            var db = DocumentManager.MdiActiveDocument?.Database;
            switch (name.ToUpperInvariant())
            {
                case "CLAYER": return db == null ? "0" : (object)((SymbolTableRecord)db.Clayer.obj).Name;
                case "PDMODE": return (short)(db?.Pdmode ?? 0);
                case "PDSIZE": return db?.Pdsize ?? 0.0;
                case "EXTMIN": return db?.Extmin;
                case "EXTMAX": return db?.Extmax;
            }
            if (SystemVariables.TryGetValue(name, out var v)) return v;
            throw new AcException(ErrorStatus.InvalidInput);
        }
        public static void SetSystemVariable(string name, object value)
        {
            var db = DocumentManager.MdiActiveDocument?.Database;
            switch (name.ToUpperInvariant())
            {
                case "CLAYER": if (db != null) db.Clayer = ((LayerTable)db.LayerTableId.obj)[(string)value]; return;
                case "PDMODE": if (db != null) db.Pdmode = Convert.ToInt32(value); return;
                case "PDSIZE": if (db != null) db.Pdsize = Convert.ToDouble(value); return;
            }
            if (!SystemVariables.TryGetValue(name, out var old)) throw new AcException(ErrorStatus.InvalidInput);
            SystemVariables[name] = old is string || old == null || value == null ? value : Convert.ChangeType(value, old.GetType());
        }

        public static DialogResult ShowModalDialog(Form formToShow) => ShowModalDialog(null, formToShow, true);
        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow) => ShowModalDialog(owner, formToShow, true);
        /// <summary>
        /// The persist flag is ignored. AutoCAD saves and restores the form's size and position
        /// when it is true.
        /// </summary>
        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow, bool persistSizeAndPosition) => formToShow.ShowDialog(owner);
        public static void ShowModelessDialog(Form formToShow) => formToShow.Show();
        public static void ShowModelessDialog(IWin32Window owner, Form formToShow) => formToShow.Show(owner);
        public static void ShowModelessDialog(IWin32Window owner, Form formToShow, bool persistSizeAndPosition) => formToShow.Show(owner);
        public static void ShowAlertDialog(string message) { Console.WriteLine("** " + message); MessageBox.Show(message, "AutoCAD"); }
        public static void UpdateScreen() { }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

    /// <summary>The application as acmgd shows it: the same as Core.Application.</summary>
    public static partial class Application
    {
        public static DocumentCollection DocumentManager => CoreApp.DocumentManager;
        public static object AcadApplication => CoreApp.AcadApplication;
        public static string Version => CoreApp.Version;
        public static event BeginQuitEventHandler BeginQuit { add => CoreApp.BeginQuit += value; remove => CoreApp.BeginQuit -= value; }
        public static object GetSystemVariable(string name) => CoreApp.GetSystemVariable(name);
        public static void SetSystemVariable(string name, object value) => CoreApp.SetSystemVariable(name, value);
        public static DialogResult ShowModalDialog(Form formToShow) => CoreApp.ShowModalDialog(formToShow);
        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow) => CoreApp.ShowModalDialog(owner, formToShow);
        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow, bool persistSizeAndPosition) => CoreApp.ShowModalDialog(owner, formToShow, persistSizeAndPosition);
        public static void ShowModelessDialog(Form formToShow) => CoreApp.ShowModelessDialog(formToShow);
        public static void ShowModelessDialog(IWin32Window owner, Form formToShow) => CoreApp.ShowModelessDialog(owner, formToShow);
        public static void ShowAlertDialog(string message) => CoreApp.ShowAlertDialog(message);
        public static void UpdateScreen() => CoreApp.UpdateScreen();
    }

    public class DocumentCollection : IEnumerable
    {
        readonly List<Document> docs = new List<Document>();
        public Document MdiActiveDocument { get; internal set; }
        public int Count => docs.Count;
        internal Document Add(Document d) { docs.Add(d); MdiActiveDocument = d; HostApplicationServices.WorkingDatabase = d.Database; return d; }
        /// <summary>
        /// The template name is ignored and every new drawing starts from an empty database, where
        /// AutoCAD starts it from the template.
        /// </summary>
        public Document Add(string templateFileName) => Add(new Document(new Database(true, false), "Drawing" + (docs.Count + 1) + ".dwg"));
        public DocumentLock LockDocument() => new DocumentLock();
        public IEnumerator GetEnumerator() => docs.GetEnumerator();
    }

    public class Document
    {
        internal readonly Dictionary<string, object> lisp = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal Document(Database db, string name) { Database = db; Name = name; Editor = new Editor(this); }
        public Database Database { get; }
        public Editor Editor { get; }
        public string Name { get; }
        /// <summary>
        /// Always false here, even for a drawing AutoCAD would count as opened from or saved to a
        /// file.
        /// </summary>
        public bool IsNamedDrawing => false;
        public DatabaseServices.TransactionManager TransactionManager => Database.TransactionManager;
        public DocumentLock LockDocument() => new DocumentLock();
        /// <summary>A Lisp symbol's value: string, int, double, Point3d, or null for nil.</summary>
        public object GetLispSymbol(string name) => lisp.TryGetValue(name, out var v) ? v : null;
        public void SetLispSymbol(string name, object value) { if (value == null || value is TypedValue t && t.TypeCode == (short)Autodesk.AutoCAD.Runtime.LispDataType.Nil) lisp.Remove(name); else lisp[name] = value; }
        /// <summary>Queues the text as command-line input, run once the current command ends.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) => Host.CommandLine.Send(command);
        public event EventHandler ViewChanged;
    }


    public sealed class DocumentLock : IDisposable
    {
        /// <summary>
        /// Locking holds nothing here. In AutoCAD the document stays locked against other changes
        /// until this is disposed.
        /// </summary>
        public void Dispose() { }
    }
}
