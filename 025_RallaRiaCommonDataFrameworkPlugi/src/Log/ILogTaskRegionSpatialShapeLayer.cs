using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// Spatial shape layer of a task region; values are queued with the Add methods and AddXY, then
    /// ended by CompleteQueuing.
    /// </summary>
    public interface ILogTaskRegionSpatialShapeLayer : ISpatialShapeLayer, IShapeIterator
    {
        /// <summary>
        /// The first time stamp in the Record Collection. 
        /// </summary>
        DateTime StartTime { get; }
        /// <summary>
        /// Current Time; deprecated in favor of Latitude, Longitude properties.
        /// </summary>
        DateTime Time { get; set; }
        /// <summary>
        /// The first time stamp in the Record Collection. 
        /// </summary>
        DateTime UtcStartTime { get; }
        /// <summary>
        /// Current UTC Time; deprecated in favor of Latitude, Longitude properties.
        /// </summary>
        DateTime UtcTime { get; set; }

        /// <summary>
        /// Time
        /// </summary>
        ISpatialValueNumber SpatialValueTime { get; }

        /// <summary>
        /// Position of the current point, with its representation.
        /// </summary>
        ISpatialValueRepresentationNumber Latitude { get; }
        ISpatialValueRepresentationNumber Longitude { get; }
        /// <summary>
        /// Field - Distance between points in meter; RCD GPS-Latency seconds.
        /// </summary>
        ISpatialValueRepresentationNumber DeltaDistance { get; }
        /// <summary>
        /// Field - Time delta between points in seconds; RCD GPS-Latency seconds.
        /// </summary>
        ISpatialValueNumber DeltaTime { get; }
        /// <summary>
        /// Field - Heading from one GPS point to the next GPS point formed by delta_lon and delta_lat.
        /// </summary>
        ISpatialValueRepresentationNumber Heading { get; }
        /// <summary>
        /// Elevation, horizontal and vertical GPS accuracy of each point.
        /// </summary>
        ISpatialValueRepresentationNumber Elevation { get; }
        ISpatialValueRepresentationNumber GPSAccuracy { get; }
        ISpatialValueRepresentationNumber GPSVerticalAccuracy { get; }
        /// <summary>
        /// Signal type of each point, held as a defined type.
        /// </summary>
        ISpatialValueDefinedType SignalType { get; }

        /// <summary>
        /// Adds a numeric value converted from sourceUOM to targetUOM; spatialValueCascade gives
        /// the value it builds on.
        /// </summary>
        ISpatialValueNumber AddSpatialValue(UnitOfMeasure sourceUOM,
            UnitOfMeasure targetUOM,
            ISpatialValue spatialValueCascade);
        /// <summary>
        /// Same as AddSpatialValue, for an IC value.
        /// </summary>
        ISpatialValueNumber AddSpatialICValue(UnitOfMeasure sourceUOM,
            UnitOfMeasure targetUOM,
            ISpatialValue spatialValueCascade);
        /// <summary>
        /// Adds an integer or boolean value built on spatialValueCascade.
        /// </summary>
        ISpatialValueInt32 AddSpatialValueInt32(ISpatialValue spatialValueCascade);
        ISpatialValueBool AddSpatialValueBool(ISpatialValue spatialValueCascade);

        /// <summary>
        /// Adds a representation number using vr, converted from sourceUOM to targetUOM.
        /// </summary>
        ISpatialValueRepresentationNumber AddSpatialValueRepresentationNumber(VariableRepresentation vr,
            UnitOfMeasure sourceUOM,
            UnitOfMeasure targetUOM,
            ISpatialValue spatialValueCascade);
        /// <summary>
        /// Adds a defined type value using dr.
        /// </summary>
        ISpatialValueDefinedType AddSpatialValueDefinedType(DefinedRepresentation dr,
            ISpatialValue spatialValueCascade);

        /// <summary>
        /// Queues one point as x, y.
        /// </summary>
        void AddXY(Double x, Double y);
        /// <summary>
        /// Ends queuing; call after the last AddXY.
        /// </summary>
        void CompleteQueuing();
    }
}
