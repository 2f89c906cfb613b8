/*
 * Extends the spatial item contract for survey data by pairing a shape layer with an elevation
 * value and a byte-valued elevation quality value, whose column name is kept as a string.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ISurveyData : ISpatialItem, IEntity<Guid>
    {
        #region Properties

        ISpatialShapeLayer ShapeLayer { get; set; }

        string ElevationQualityValueColumnName { get; set; }
        
        ISpatialValueByte ElevationQualitySpatialValue { get; set; }

        ISpatialValueRepresentationNumber ElevationSpatialValue { get; set; }
        #endregion
    }
}
