/*
 * Declares one named track record between an A point and a B point, with a segment count, its own
 * shape layer and MBR, signal type, heading, east and north shift components, and import and
 * export of its spatial layer.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

using System;

using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
    /// A single track that has track and segment information
    /// </summary>
    public interface ITrackData : INamedEntity<Guid>, IEntity<Guid>
    {
        #region Properties
        ISpatialPoint APoint { get; set; }

        ISpatialPoint BPoint { get; set; }

        long NumberOfSegments { get; set; }

        ISpatialShapeLayer ShapeLayer { get; set; }

        /// <summary>
        /// Slope is double-valued here, whereas ITrack exposes its Slope as a byte array.
        /// </summary>
        ISpatialValueDouble Slope { get; set; }

        IMBR MBR { get; set; }

        DefinedTypeValue SignalType { get; set; }

        VariableNumber Heading { get; set; }

        VariableNumber EastShiftComponent { get; set; }
        VariableNumber NorthShiftComponent { get; set; }

        #endregion

        #region Methods
        void ImportSpatialLayer();

        void ExportSpatialLayer();
        #endregion
    }
}
