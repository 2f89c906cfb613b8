namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map VarietyLocator type.
    /// </summary>
    public interface IVarietyLocatorMapper
    {
        /// <summary>
        /// Maps a collection of <see cref="CardModel.SetupModel.VarietyLocator"/> instance.
        /// </summary>
        /// <param name="gen4VarietyLocators">A collection of  <see cref="CardModel.SetupModel.VarietyLocator"/> instance.</param>
        /// <returns>A collection of <see cref="ObjectModel.Setup.VarietyLocator"/> instance.</returns>
        List<ObjectModel.Setup.VarietyLocator> Map(List<CardModel.SetupModel.VarietyLocator> gen4VarietyLocators);
    }
}
