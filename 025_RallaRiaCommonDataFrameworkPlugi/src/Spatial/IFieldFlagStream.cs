using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
    /// A flag stream contains flag and associated point layers
    /// </summary>
    public interface IFieldFlagStream : IRcdStream, ITargetStream, IImport, IExport, IValidate, IFieldEntity
    {
        /// <summary>
        /// One layer per flag session, each holding the points recorded in that session.
        /// </summary>
        IList<IFlagSessionLayer> FlagSessionLayers { get; set; }
    }
}
