/*
 * Describes a product mix as used in a log: the template mix it came from, its carrier and
 * components, a solution rate and a lock flag.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.Extensions;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD ProductMix Used.
    /// </summary>
    public interface IProductMixUse
    {
        Boolean Locked { get; }
        VariableNumber SolutionRate { get; }

        /// <summary>
        /// ProductMix Template Instance.
        /// </summary>
        IProductMix Template { get; }
        IProductMixCarrier MixCarrier { get; }
        IList<IProductMixComponent> Components { get; }
    }
}
