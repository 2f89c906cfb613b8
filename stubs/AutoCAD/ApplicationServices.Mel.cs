// Stand-in for the AutoCAD API, for 040 (MELROVAN): the quit event's handler type, and the application's UI data
// bindings (Autodesk.AutoCAD.Windows.Data), whose layer collection lists the working drawing's layers as it is read.
// The console host raises none of the collection's change events (it has no layer palette to bind).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows.Data;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void BeginQuitEventHandler(object sender, EventArgs e);

    public static partial class Application
    {
        public static UIBindings UIBindings { get; } = new UIBindings();
    }

    public class UIBindings
    {
        public UICollections Collections { get; } = new UICollections();
    }

    public class UICollections
    {
        public DataItemCollection Layers { get; } = new DataItemCollection(() =>
        {
            var db = HostApplicationServices.WorkingDatabase;
            return db == null ? new string[0] : ((LayerTable)db.LayerTableId.obj).Select(id => ((SymbolTableRecord)id.obj).Name);
        });
    }
}

namespace Autodesk.AutoCAD.Windows.Data
{
    public class NotifyCollectionItemsChangedEventArgs : EventArgs { }

    /// <summary>Named items (each a type descriptor with the property Name), read from their source each time.</summary>
    public class DataItemCollection : IEnumerable<ICustomTypeDescriptor>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        readonly Func<IEnumerable<string>> names;
        internal DataItemCollection(Func<IEnumerable<string>> names) { this.names = names; }
        List<ICustomTypeDescriptor> Items => names().Select(n => (ICustomTypeDescriptor)new DataItem(n)).ToList();
        public int Count => Items.Count;
        public ICustomTypeDescriptor this[int index] => Items[index];
        public IEnumerator<ICustomTypeDescriptor> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event EventHandler<NotifyCollectionItemsChangedEventArgs> ItemsChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        class DataItem : CustomTypeDescriptor
        {
            internal DataItem(string name) { Name = name; }
            public string Name { get; }
            public override PropertyDescriptorCollection GetProperties() => TypeDescriptor.GetProperties(this, true);
            /// <summary>The item itself holds its properties (a descriptor's GetValue reads them from here).</summary>
            public override object GetPropertyOwner(PropertyDescriptor pd) => this;
        }
    }
}
