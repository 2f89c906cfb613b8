using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    ///A product mix refers to a collection of products that are mixed using a tank. For more information see Products and Product Mixes.
    /// </summary>
    public interface IProductMix
        : INamedStateEntity<Guid>
    {
        /// <summary>
        /// True if the mix is locked; otherwise, false.
        /// </summary>
        bool Locked { get; set; }
        /// <summary>
        /// The type of material the instance represents.  Currently, MixClassification supports Fertilizer and
        /// Chemical only.
        /// </summary>
        MaterialClassification MaterialClassification { get; set; }
        /// <summary>
        /// The SolutionRate of the ProductMix.
        /// </summary>
        VariableNumber SolutionRate { get; set; }
        /// <summary>
        /// The ProductMixCarrier of this ProductMix, if there is one; otherwise, null.
        /// </summary>
        IProductMixCarrier MixCarrier { get; set; }
        /// <summary>
        /// The list of MixComponents of this ProductMix.
        /// </summary>
        IList<IProductMixComponent> MixComponents { get; set; }
    }
}
