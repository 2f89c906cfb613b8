/*
 * Describes a navigation reference point in three parallel sets: the source columns for signal
 * type, latitude, longitude, heading, delta distance, elevation and horizontal and vertical GPS
 * accuracy; the representation that describes each of those columns; and the spatial value objects
 * that hold the values. Delta time has a spatial value but no column or representation here. It
 * also exposes a navigation type and inherits its vertical offset from IEquipmentReferencePoint.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    public interface INavigationReference : IEquipmentReferencePoint, IReferencePoint
    {
        /// <summary>
        /// Signal type is the only defined-type column; every other column is a
        /// variable-representation column carrying numbers.
        /// </summary>
        RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.DefinedTypeColumn SignalTypeColumn { get; }
        RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn LatitudeColumn { get; }
        RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn LongitudeColumn { get; }
        RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn HeadingColumn { get; }
        RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn DeltaDistanceColumn { get; }
        RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn ElevationColumn { get; }
        RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn GPSAccuracyColumn { get; }
        RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn GPSVerticalAccuracyColumn { get; }

        /// <summary>
        /// Each representation matches the column of the same name, defined for signal type and
        /// variable for the others.
        /// </summary>
        DefinedRepresentation SignalTypeRepresentation { get; }
        VariableRepresentation LatitudeRepresentation { get; }
        VariableRepresentation LongitudeRepresentation { get; }
        VariableRepresentation HeadingRepresentation { get; }
        VariableRepresentation DeltaDistanceRepresentation { get; }
        VariableRepresentation ElevationRepresentation { get; }
        VariableRepresentation GPSAccuracyRepresentation { get; }
        VariableRepresentation GPSVerticalAccuracyRepresentation { get; }

        DefinedTypeValue NavigationType { get; }

        /// <summary>
        /// Names are fully qualified because the Spatial and SpatialTools namespaces are not
        /// imported in this file.
        /// </summary>
        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueDefinedType SignalType { get; }

        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueRepresentationNumber Latitude { get; }

        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueRepresentationNumber Longitude { get; }

        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueRepresentationNumber Heading { get; }

        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueRepresentationNumber DeltaDistance { get; }

        /// <summary>
        /// DeltaTime is a plain number value with no representation, unlike the neighbouring
        /// DeltaDistance.
        /// </summary>
        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueNumber DeltaTime { get; }

        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueRepresentationNumber Elevation { get; }

        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueRepresentationNumber GPSAccuracy { get; }

        RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueRepresentationNumber GPSVerticalAccuracy { get; }
    }
}
