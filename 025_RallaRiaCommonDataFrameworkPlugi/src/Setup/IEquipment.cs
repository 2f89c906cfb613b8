/*
 * Named, Guid-keyed equipment with a serial number, a read-only type, and settable definition and
 * model typed by K, T and U.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IEquipment<K, T, U> : INamedStateEntity<Guid>
    {
        string SerialNumber { get; set; }

        K EquipmentType { get; }

        T EquipmentDefinition { get; set; }

        U EquipmentModel { get; set; }
    }
}
