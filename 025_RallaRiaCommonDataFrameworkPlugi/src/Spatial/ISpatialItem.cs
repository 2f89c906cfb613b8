/*
 * Declares a Guid-keyed spatial item with field and file references, a bounding MBR, geometry and
 * signal types, and operations to import or export its spatial layer, copy it to a card path,
 * delete it and list associated files.
 */
using System;
using System.IO;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ISpatialItem : IEntity<Guid>
    {
        #region Properties

        Guid FieldID { get; set; }

        string FileName { get; set; }

        IMBR MBR { get; set; }

        GeometryType GeometryType { get; set; }

        DefinedTypeValue SignalType { get; set; }

        /// <summary>
        /// This is the only property without a setter, so callers can read the layer but not
        /// replace it.
        /// </summary>
        ISpatialLayer SpatialLayer { get; }
        #endregion

        #region Methods
        void ImportSpatialLayer();

        void ExportSpatialLayer();

        void Copy(string cardPath, bool overwrite);

        void Delete();

        FileInfo[] GetAssociatedFiles();
        #endregion
    }
}
