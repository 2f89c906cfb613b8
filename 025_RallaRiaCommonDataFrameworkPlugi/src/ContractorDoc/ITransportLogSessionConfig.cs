using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Represents a transport log session configuration block.
    /// </summary>
    public interface ITransportLogSessionConfig : IEntity<Guid>
    {
        /// <summary>
        /// Specifies the transport meters within the config block.
        /// </summary>
        IList<ITransportMeter> Meters { get; }

        /// <summary>
        /// Specifies a collection of navigation references.
        /// </summary>
        IList<INavigationReference> NavigationReferences { get; }
        
        /// <summary>
        /// Indicates if a client has been indicated in the session configuration block.
        /// </summary>
        bool IsClientAssociation { get; }

        /// <summary>
        /// Specifies the instance of a client if one has been specified in the session configuration block.
        /// </summary>
        IClient Client { get; }

        /// <summary>
        /// Indicates if a farm has been indicated in the session configuration block.
        /// </summary>
        bool IsFarmAssociation { get; }

        /// <summary>
        /// Specifies the instance of a farm if one has been specified in the session configuraitno block.
        /// </summary>
        IFarm Farm { get; }

        /// <summary>
        /// Indicates if a job has been indicated in the session configuration block.
        /// </summary>
        bool IsJobAssociation { get; }

        /// <summary>
        /// Specifies the instance of a job if one has been specified in the session configuration block.
        /// </summary>
        IJob Job { get; }

        /// <summary>
        /// Specifies a task. This is a required instance in the session configuration.
        /// </summary>
        ITask Task { get; }

        /// <summary>
        /// Specifies a navigation reference. This is a required entity in the session configuration.
        /// </summary>
        INavigationReference ActiveNavigationReference { get; }

        /// <summary>
        /// Named by a string, unlike the typed members above. Client, Farm and Job each come with
        /// an Is...Association flag to read before the member, while Task and
        /// ActiveNavigationReference are documented as required.
        /// </summary>
        string TimeColumnName { get; }
    }
}
