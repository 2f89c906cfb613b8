using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    /// Represents the type of machine defined (make and model) that the operator used to complete a VRA
    /// job.
    /// </summary>
    public interface IMachineModel
        : INamedEntity<Guid>
    {
        /// <summary>
        /// The machine's description.
        /// </summary>
        IMachineDefinition MachineDefinition { get; set; }
        /// <summary>
        /// Numeric model identifier kept alongside the Guid ID inherited from INamedEntity.
        /// </summary>
        int ModelID { get; set; }
        IMachineType MachineType { get; set; }
        /// <summary>
        /// Function types this model supports; an empty list means none are declared.
        /// </summary>
        IList<DefinedTypeValue> FunctionTypes { get; set; }
    }
}
