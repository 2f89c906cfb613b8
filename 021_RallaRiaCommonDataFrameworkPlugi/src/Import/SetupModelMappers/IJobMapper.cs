namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map Job type.
    /// </summary>
    public interface IJobMapper
    {
        /// <summary>
        /// Maps list object of job to object model instance.
        /// </summary>
        /// <param name="jobs">GNSS Job instance.</param>
        /// <param name="gen4SetupModel">Setup model instance.</param>
        /// <param name="comSetupModel">Object model setup instance.</param>
        /// <returns>Returns Job type instance.</returns>
        List<ObjectModel.Setup.Job> Map(List<CardModel.SetupModel.Job> jobs, CardModel.SetupModel.SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel);

        /// <summary>
        /// Maps Job to object model instance.
        /// </summary>
        /// <param name="job">GNSS Job instance.</param>
        /// <param name="gen4SetupModel">Setup model instance.</param>
        /// <param name="comSetupModel">Object model setup instance.</param>
        /// <returns>Returns Job type instance.</returns>
        ObjectModel.Setup.Job Map(CardModel.SetupModel.Job job, CardModel.SetupModel.SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel);
    }
}
