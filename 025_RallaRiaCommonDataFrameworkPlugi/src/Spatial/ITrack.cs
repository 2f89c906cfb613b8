/*
 * Declares a generic track, a spatial item whose type parameter fixes which ITrackData records it
 * lists, alongside a shape layer, a slope and a reference point.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ITrack<T> : ISpatialItem, IEntity<Guid> where T : ITrackData
    {
        #region Properties

        ISpatialShapeLayer ShapeLayer { get; set; }

        ISpatialValueByteArray Slope { get; set; }

        ISpatialPoint RefPoint { get; set; }

        IList<T> TrackData { get; set; }
        #endregion
    }
}
