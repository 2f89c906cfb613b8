// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices, .LayerManager, .Runtime), for 040 (MELROVAN):
// a block's draw order (the order of its entities), Wblock into another in-memory drawing, paper-space extents,
// layer filters, layouts and page setups held in the drawing's dictionaries (nothing is plotted), the current
// layout's name, entity bounds, joining curves to a polyline, and an API class's run-time class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Runtime;
using AcException = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The draw order of a block: its entities are drawn in the order the block holds them.</summary>
    public class DrawOrderTable : DBObject
    {
        internal BlockTableRecord block;
        void Move(ObjectIdCollection ids, bool top)
        {
            block.Track();
            var moved = block.entities.Where(e => ids.Contains(e)).ToList();
            block.entities.RemoveAll(e => ids.Contains(e));
            block.entities.InsertRange(top ? block.entities.Count : 0, moved);
        }
        public void MoveToTop(ObjectIdCollection ids) => Move(ids, true);
        public void MoveToBottom(ObjectIdCollection ids) => Move(ids, false);
    }

    public partial class BlockTableRecord
    {
        ObjectId drawOrder;
        ObjectId DrawOrder()
        {
            if (drawOrder.IsNull && Database != null) drawOrder = Database.Register(new DrawOrderTable { block = this, OwnerId = ObjectId });
            return drawOrder;
        }
    }

    public partial class Database
    {
        /// <summary>Copies of the entities into the other drawing's model space (their coordinates kept).</summary>
        public void Wblock(Database outputDatabase, ObjectIdCollection outObjIds, Point3d basePoint, DuplicateRecordCloning cloning) =>
            WblockCloneObjects(outObjIds, SymbolUtilityServices.GetBlockModelSpaceId(outputDatabase), new IdMapping(), cloning, false);

        /// <summary>Extents of the entities in paper space.</summary>
        public Point3d Pextmin => PaperExtents()?.MinPoint ?? new Point3d(1e20, 1e20, 1e20);
        public Point3d Pextmax => PaperExtents()?.MaxPoint ?? new Point3d(-1e20, -1e20, -1e20);
        Extents3d? PaperExtents()
        {
            Extents3d? r = null;
            foreach (var id in (BlockTableRecord)((BlockTable)BlockTableId.obj)[BlockTableRecord.PaperSpace].obj)
            {
                if (!(id.obj is Entity e)) continue;
                var x = e.GeometricExtents;
                if (r == null) r = x; else { var y = r.Value; y.AddExtents(x); r = y; }
            }
            return r;
        }

        public LayerFilterTree LayerFilters { get; set; } = new LayerFilterTree();
    }

    /// <summary>A page setup; held by name in the drawing's plot-settings dictionary.</summary>
    public class PlotSettings : DBObject
    {
        public PlotSettings(bool modelType) { ModelType = modelType; }
        public bool ModelType { get; }
        public string PlotSettingsName { get; set; } = "";
        public void AddToPlotSettingsDictionary(Database db) => ((DBDictionary)db.PlotSettingsDictionaryId.obj).SetAt(PlotSettingsName, this);
        public void CopyFrom(DBObject other) { if (other is PlotSettings p) PlotSettingsName = p.PlotSettingsName; }
    }

    /// <summary>A paper-space sheet: its name and the block holding its entities, in the drawing's layout dictionary.</summary>
    public class Layout : PlotSettings
    {
        public Layout() : base(false) { }
        public string LayoutName { get; set; } = "";
        public ObjectId BlockTableRecordId { get; private set; }
        public ObjectId AddToLayoutDictionary(Database db, ObjectId blockTableRecordId)
        {
            BlockTableRecordId = blockTableRecordId;
            return ((DBDictionary)db.LayoutDictionaryId.obj).SetAt(LayoutName, this);
        }
    }

    /// <summary>The current layout: "Model", or a layout of the working drawing.</summary>
    public class LayoutManager
    {
        public static LayoutManager Current { get; } = new LayoutManager();
        string current = "Model";
        public string CurrentLayout
        {
            get => current;
            set
            {
                var db = HostApplicationServices.WorkingDatabase;
                bool model = string.Equals(value, "Model", StringComparison.OrdinalIgnoreCase);
                if (!model && !((DBDictionary)db.LayoutDictionaryId.obj).Contains(value)) throw new AcException(ErrorStatus.KeyNotFound);
                current = value;
                db.TileMode = model;
            }
        }
    }

    public abstract partial class Entity
    {
        /// <summary>The entity's extents; null when it has none.</summary>
        public Extents3d? Bounds { get { try { return GeometricExtents; } catch (AcException) { return (Extents3d?)null; } } }

        /// <summary>Joins a polyline or line that touches this polyline at an end to it (arcs' bulges kept).</summary>
        public void JoinEntity(Entity secondaryEntity)
        {
            if (!(this is Polyline pl) || pl.Closed) throw new AcException(ErrorStatus.NotApplicable);
            var other = secondaryEntity as Polyline;
            if (other == null && secondaryEntity is Line ln)
            {
                other = new Polyline();
                other.AddVertexAt(0, new Point2d(ln.StartPoint.X, ln.StartPoint.Y), 0, 0, 0);
                other.AddVertexAt(1, new Point2d(ln.EndPoint.X, ln.EndPoint.Y), 0, 0, 0);
            }
            if (other == null || other.NumberOfVertices < 2) throw new AcException(ErrorStatus.NotApplicable);
            var add = other.v.ToList();
            bool Same(Point2d a, Point2d b) => a.GetDistanceTo(b) < 1e-8;
            Point2d s = pl.v[0].P, e = pl.v[pl.v.Count - 1].P, os = add[0].P, oe = add[add.Count - 1].P;
            // Reversed: the points in the other order, each bulge moved to the segment's new start and negated.
            List<Polyline.Vertex> Reverse(List<Polyline.Vertex> l) =>
                l.Select((x, i) => new Polyline.Vertex { P = l[l.Count - 1 - i].P, Bulge = i + 1 < l.Count ? -l[l.Count - 2 - i].Bulge : 0 }).ToList();
            Track();
            if (Same(e, os) || Same(e, oe))
            {
                if (Same(e, oe)) add = Reverse(add);
                var last = pl.v[pl.v.Count - 1]; last.Bulge = add[0].Bulge; pl.v[pl.v.Count - 1] = last;
                pl.v.AddRange(add.Skip(1));
            }
            else if (Same(s, oe) || Same(s, os))
            {
                if (Same(s, os)) add = Reverse(add);
                pl.v.InsertRange(0, add.Take(add.Count - 1));
            }
            else throw new AcException(ErrorStatus.InvalidInput);
        }
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    public abstract partial class RXObject
    {
        public static RXClass GetClass(Type type) => RXClass.GetClass(type);
    }
}

namespace Autodesk.AutoCAD.LayerManager
{
    public class LayerFilter
    {
        public string Name { get; set; } = "";
        public string FilterExpression { get; set; } = "";
        public LayerFilterCollection NestedFilters { get; } = new LayerFilterCollection();
    }

    public class LayerFilterCollection : IEnumerable<LayerFilter>
    {
        readonly List<LayerFilter> list = new List<LayerFilter>();
        public int Count => list.Count;
        public void Add(LayerFilter filter) => list.Add(filter);
        public IEnumerator<LayerFilter> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The drawing's layer filters under the root "All", and the one the layer palette shows.</summary>
    public class LayerFilterTree
    {
        public LayerFilterTree() : this(new LayerFilter { Name = "All" }, null) { }
        public LayerFilterTree(LayerFilter root, LayerFilter current) { Root = root; Current = current ?? root; }
        public LayerFilter Root { get; }
        public LayerFilter Current { get; }
    }
}
