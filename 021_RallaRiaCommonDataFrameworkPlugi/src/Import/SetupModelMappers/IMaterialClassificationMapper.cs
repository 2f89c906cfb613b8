namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    /// <summary>
    /// Interface for Mapper to map MaterialClassification type.
    /// </summary>
    public interface IMaterialClassificationMapper
    {
        /// <summary>
        /// Maps material classification.
        /// </summary>
        /// <param name="gen4MaterialClassification">Gen4 MaterialType instance.</param>
        /// <returns>Return potential object model Material type.</returns>
        ObjectModel.Setup.MaterialClassification Map(MaterialClassification gen4MaterialClassification);
    }
}
