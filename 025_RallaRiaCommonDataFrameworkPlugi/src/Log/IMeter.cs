/*
 * Groups a meter's control, target, measured and metered elements, the sections it lists, a sensor
 * status column and whether it has rates.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Meter.
    /// </summary>
    public interface IMeter : ILocalEntity
    {
        IEquipmentElement ControlElement { get; }

        IEquipmentElement TargetElement { get; }

        IMeasuredElement MeasuredElement { get; }

        IEquipmentElement MeteredElement { get; }

        /// <summary>
        /// ISection.ReferringMeters points back the other way.
        /// </summary>
        IList<ISection> Sections { get; }

        DefinedTypeColumn SensorStatus { get; }

        Boolean HasRates { get; }
    }
}
