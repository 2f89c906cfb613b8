using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>The A point of an AB line.</summary>
    public interface IAPoint : SpatialTools.Common.IPoint
    {
    }

    /// <summary>The B point of an AB line.</summary>
    public interface IBPoint : SpatialTools.Common.IPoint
    {
    }

    /// <summary>A ditch track of a surface water management stream, with its track data.</summary>
    public interface IDitchTrack : ITrack<IDitchTrackData>
    {
    }

    public interface IDitchTrackData : ITrackData
    {
    }

    /// <summary>A levee track of a surface water management stream, with its track data.</summary>
    public interface ILeveeTrack : ITrack<ILeveeTrackData>
    {
    }

    public interface ILeveeTrackData : ITrackData
    {
    }

    /// <summary>The data plane of a reference layer.</summary>
    public interface IReferenceData : ISpatialDataPlane
    {
    }

    /// <summary>The legends of a background image: ranged or string legends.</summary>
    public interface IBackgroundImageLegends
    {
    }

    public interface IBackgroundImageRangedLegends : IList<IBackgroundImageRangedLegend>, IBackgroundImageLegends
    {
    }

    public interface IBackgroundImageStringLegends : IList<IBackgroundImageStringLegend>, IBackgroundImageLegends
    {
    }

    /// <summary>The AB curves catalog of a field: the global catalog's AB curves, for one field (014 reads it as the global one).</summary>
    public interface IFieldABCurveStream : IGlobalABCurveStream, IFieldEntity
    {
    }
}
