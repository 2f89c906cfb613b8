namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map job status object.
    /// </summary>
    public interface IJobStatusMapper
    {
        /// <summary>
        /// Maps job status from gen4 type to CDF type instance.
        /// </summary>
        /// <param name="gen4JobStatus">gen4 job status instance.</param>
        /// <returns>Returns CDF job status.</returns>
        ObjectModel.Setup.JobStatus Map(CardModel.SetupModel.JobStatus gen4JobStatus);
    }
}
