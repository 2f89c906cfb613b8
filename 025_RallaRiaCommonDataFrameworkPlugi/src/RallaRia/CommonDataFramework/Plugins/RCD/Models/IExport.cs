namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Represents the API that is exposed by the layer component of the targetStream to permit targetStreams to be exported.
    /// </summary>
    public interface IExport
    {
        /// <summary>
        /// A value indicating if the target can be exported.
        /// </summary>
        bool CanExport { get; }

        /// <summary>
        /// A value indicating if the target has been exported.
        /// </summary>
        bool IsExported { get; }

        /// <summary>
        /// Exports an instance of a target format.
        /// </summary>
        void Export();

        /// <summary>
        /// Exports an instance of a target format wiht an additional parameter that indicates if the target format should be validated before the export
        /// takes places.
        /// </summary>
        /// <param name="validate">Specifies wether to validate the targetstream before processing.</param>
        /// <remarks>There are scenarios where the source format has already been validated and as such does not need to be validated twice.</remarks>
        void Export(bool validate);
        
        /// <summary>
        /// Exports an instance of a target with an additionl parameter that indicates the display information that is used to
        /// assert the legal values that are used to build the output format.
        /// </summary>
        void Export(DisplayInfo displayInfo);

        /// <summary>
        /// Indicates if the target can export the specified display information provided.
        /// </summary>
        bool SupportsExport(DisplayInfo displayInfo);

        /// <summary>
        /// Indicates if the target can export the specified display information provided. Additiionally, it provides an out parameter
        /// that contains the reasons why the target cannot export.
        /// </summary>
        bool SupportsExport(DisplayInfo displayInfo, out string reasonNotSupported);

        /// <summary>
        /// This method exports an instance of a target with an additionl parameter that indicates the display information that is used to
        /// assert the legal values that are used to build the output format. This method will indicate the compatibility of the source and
        /// destination formats.
        /// </summary>
        void Export(DisplayInfo displayInfo, bool validate);
    }
}
