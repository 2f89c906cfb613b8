/*
 * Describes a load record: its ID, number, name, resolved flag and crop season, plus its name and
 * destination user-defined types and the setup it belongs to.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    /// <summary>
    /// RCD Load Entity.
    /// </summary>
    public interface ILoad
    {
        #region RCD Part-1 Properties
        Guid ID { get; }

        Int32 Number { get; }

        String Name { get; }

        Boolean IsResolved { get; }

        Int32 CropSeason { get; }
        #endregion
        #region RCD AssocItem Properties
        /// <summary>
        /// Each association is exposed twice, once as its Guid and once as the instance that Guid
        /// refers to.
        /// </summary>
        Guid LoadNameID { get; }

        IUserDefinedTypeInstance LoadName { get; }

        Guid LoadDestinationID { get; }

        IUserDefinedTypeInstance LoadDestination { get; }

        /// <summary>
        /// Load's Setup Instance.
        /// </summary>
        ISetup Setup { get; }

        #endregion
    }
}
