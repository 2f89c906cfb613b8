/*
 * Describes a crop keyed by int: a legacy tag, its varieties, and yield, moisture and weight
 * figures.
 */
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface ICrop : INamedStateEntity<int>
    {
        int LegacyTag { get; set; }

        IList<ICropVariety> Varieties { get; set; }
        /// <summary>
        /// Varieties is also settable directly, so these helpers are not the only way to change the
        /// list.
        /// </summary>
        void AddVariety(ICropVariety variety);
        void RemoveVariety(ICropVariety variety);
        bool ContainsVariety(ICropVariety variety);

        VariableNumber MaxYield { get; set; }

        VariableNumber MinYield { get; set; }

        VariableNumber MaxMoisture { get; set; }

        VariableNumber MinMoisture { get; set; }

        VariableNumber StandardPayableMoisture { get; set; }

        VariableNumber Weight { get; set; }
    }
}
