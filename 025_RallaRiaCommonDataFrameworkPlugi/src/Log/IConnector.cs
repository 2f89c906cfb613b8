/*
 * Describes a connector point with its own Guid identity and position, usable wherever an
 * equipment reference point is expected.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    public interface IConnector : IEquipmentReferencePoint,
        IReferencePoint
    {
        Guid ID { get; }

        Position Position { get; }
    }
}
