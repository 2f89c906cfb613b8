// Stand-in for Map 3D's topology clean-up (Autodesk.Gis.Map.Topology) and its constant classes, for 040 (MELROVAN).
// A plain stand-in for the host: a profile file is read as text, and the clean-up of the in-memory drawing finds no
// error groups, so it completes at its first GroupNext. The constant classes hold nothing that the add-ins use.
using System;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Gis.Map.Topology
{
    /// <summary>The clean-up settings (a drawing clean-up profile, .dpf).</summary>
    public class Variable
    {
        public string Profile { get; private set; } = "";
        public void LoadProfile(string path) { Profile = File.ReadAllText(path); }
    }

    public class TopologyClean : IDisposable
    {
        bool started;
        public bool Completed { get; private set; }
        public void Init(Variable settings, ObjectIdCollection objects) { started = false; Completed = false; }
        public void Start() { started = true; }
        /// <summary>Moves to the next group of errors; the stand-in finds none.</summary>
        public void GroupNext() { if (!started) throw new InvalidOperationException("TopologyClean not started"); Completed = true; }
        public void GroupFix() { }
        public void End() { started = false; }
        public void Dispose() { }
    }
}

namespace Autodesk.Gis.Map.Constants
{
    public static class CommonConstants { }
    public static class DataTypeConstants { }
    public static class EditCommandConstants { }
    public static class MapDimensionConstants { }
    public static class ObjectDataConstants { }
    public static class PropertyConstants { }
}
