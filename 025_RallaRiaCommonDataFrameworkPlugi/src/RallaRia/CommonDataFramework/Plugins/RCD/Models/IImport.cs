namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Represents the API that is exposed by the targetStream to permit targetStreams to be imported.
    /// </summary>
    public interface IImport
    {
        /// <summary>
        /// A value indicating if the target can be imported.
        /// </summary>
        bool CanImport { get; }

        /// <summary>
        /// A value indicating if the target has been imported.
        /// </summary>
        bool IsImported { get; }

        /// <summary>
        /// Imports an instance of a source format into itself. 
        /// </summary>
        void Import();

        /// <summary>
        /// Imports an instance of a source format into itself wiht an additional parameter that indicates if the source format should be validated before the import
        /// takes places.
        /// </summary>
        /// <param name="validate">Specifies wether to validate the targetstream before processing.</param>
        /// <remarks>There are scenarios where the source format has already been validated and as such does not need to be validated twice.</remarks>
        void Import(bool validate);
    }
}
