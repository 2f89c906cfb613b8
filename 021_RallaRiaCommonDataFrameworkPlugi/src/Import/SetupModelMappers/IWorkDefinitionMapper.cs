namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map WorkDefinitions type.
    /// </summary>
    public interface IWorkDefinitionMapper
    {
        /// <summary>
        /// Maps list of WorkDefinitions.
        /// </summary>
        /// <param name="gen4WorkDefinitions">Gen4 WorkDefinition list of instance.</param>
        /// <returns>List of WorkDefinitions instance.</returns>
        List<ObjectModel.Setup.WorkDefinition> Map(List<CardModel.SetupModel.WorkDefinition> gen4WorkDefinitions);
    }
}
