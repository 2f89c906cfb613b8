using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Equipment Configuration.
    /// </summary>
    public interface IEquipmentConfiguration
    {
        /// <summary>
        /// Flags whether or not Equipment is Defined.
        /// </summary>
        bool IsEquipmentDefined { get; }

        /// <summary>
        /// Checked with Implement; when this is false the Implement property is not meant to be
        /// read.
        /// </summary>
        bool IsImplement { get; }

        IImplement Implement { get; }

        /// <summary>
        /// Checked with Machine; when this is false the Machine property is not meant to be read.
        /// </summary>
        bool IsMachine { get; }

        IMachine Machine { get; }

        /// <summary>
        /// Hitch type of this equipment, held as a defined type value.
        /// </summary>
        DefinedTypeValue HitchType { get; }

        /// <summary>
        /// Implement/Steering Nav Ref: dtHitch.
        /// </summary>
        INavigationReference ActiveNavigationReference{ get; }

        /// <summary>
        /// Meters, sections and connectors belonging to this one equipment configuration only.
        /// </summary>
        IList<IMeter> Meters { get; }
        IList<ISection> Sections { get; }
        IList<IConnector> Connectors { get; }

        /// <summary>
        /// All navigation references of this equipment; ActiveNavigationReference is the one in
        /// use.
        /// </summary>
        IList<INavigationReference> NavigationReferences { get; }
    }
}
