/*
 * A named model keyed by Guid, with a numeric model ID, its implement type and its definition.
 */
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IImplementModel : INamedEntity<Guid>
    {
        IImplementDefinition ImplementDefinition { get; set; }

        int ModelID { get; set; }

        IImplementType ImplementType { get; set; }
    }
}
