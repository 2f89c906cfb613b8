namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map Season type.
    /// </summary>
    public interface ISeasonMapper
    {
        /// <summary>
        /// Maps list of season.
        /// </summary>
        /// <param name="seasons">Gen4 seasons.</param>
        /// <returns>Returns season type.</returns>
        List<ObjectModel.Setup.Season> Map(List<CardModel.SetupModel.Season> seasons);
    }
}
