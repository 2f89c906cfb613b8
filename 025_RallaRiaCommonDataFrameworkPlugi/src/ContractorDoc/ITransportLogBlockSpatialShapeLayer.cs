/*
 * Extends a spatial shape layer with the per-point values of a transport log block and the methods
 * that add them. Latitude, longitude and delta distance are representation numbers. Delta time and
 * the time value are plain spatial numbers. Each Add method takes a source and a target unit of
 * measure, or a defined representation, together with an existing spatial value passed as
 * spatialValueCascade. It returns the value it creates. AddXY takes coordinate pairs, and
 * CompleteQueuing takes no arguments.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Defines the API for a spatial shape layer.
    /// </summary>
    public interface ITransportLogBlockSpatialShapeLayer : ISpatialShapeLayer
    {
        ISpatialValueRepresentationNumber Latitude { get; }
        ISpatialValueRepresentationNumber Longitude { get; }
        ISpatialValueRepresentationNumber DeltaDistance { get; }
        ISpatialValueNumber DeltaTime { get; }
        ISpatialValueNumber SpatialValueTime { get; }

        /// <summary>
        /// Takes no VariableRepresentation, matching the plain ISpatialValueNumber type of
        /// DeltaTime and SpatialValueTime.
        /// </summary>
        ISpatialValueNumber AddSpatialValue(UnitOfMeasure sourceUOM, UnitOfMeasure targetUOM,
                                            ISpatialValue spatialValueCascade);

        ISpatialValueRepresentationNumber AddSpatialValueRepresentationNumber(VariableRepresentation vr,
                                                                              UnitOfMeasure sourceUOM,
                                                                              UnitOfMeasure targetUOM,
                                                                              ISpatialValue spatialValueCascade);

        ISpatialValueDefinedType AddSpatialValueDefinedType(DefinedRepresentation dr,
                                                            ISpatialValue spatialValueCascade);

        void AddXY(double x, double y);
        
        void CompleteQueuing();
    }
}
