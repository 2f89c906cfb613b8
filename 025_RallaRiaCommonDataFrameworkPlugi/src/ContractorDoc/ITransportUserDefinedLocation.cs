using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Represents a transport user defined location.
    /// </summary>
    public interface ITransportUserDefinedLocation
    {
        /// <summary>
        /// Indicates if a field is the instance.
        /// </summary>
        bool IsField { get; }

        /// <summary>
        /// Specifies the instance field. This is set from the ticket's ID.
        /// </summary>
        IField Field { get; }

        /// <summary>
        /// Indicates if a load destination is the instance.
        /// </summary>
        bool IsLoadDestination { get; }

        /// <summary>
        /// Specifies the instance load destination represented as a setup user defined type
        /// instance. This is set from the ticket's RefID.
        /// </summary>
        IUserDefinedTypeInstance LoadDestination { get; }

        /// <summary>
        /// Indicates if a custom location is the instance.
        /// </summary>
        bool IsCustomLocation { get; }

        /// <summary>
        /// Specifies the instance Manual name. This is defined by QC. We know
        /// that this is supported for application and seeding operations.
        /// </summary>
        string CustomLocation { get; }
    }
}
