namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to task.
    /// </summary>
    public interface ITaskMapper
    {
        /// <summary>
        /// Maps Task.
        /// </summary>
        /// <param name="gen4SetupModel">Gen4 Setup model.</param>
        /// <param name="comSetupModel">Common object model setup model.</param>
        /// <returns>List of Task instance.</returns>
        List<ObjectModel.Setup.Task> Map(CardModel.SetupModel.SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel);
    }
}
