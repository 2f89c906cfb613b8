/*
 * Links a prescription by its Guid to the meters that use it, with a multiplier and a state
 * column.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Prescription Use.
    /// </summary>
    public interface IPrescriptionUse
    {
        Guid RxID { get; }

        Double RxMultiplier { get; }

        DefinedTypeColumn RxState { get; }

        IList<IMeter> Meters { get; }
    }
}
