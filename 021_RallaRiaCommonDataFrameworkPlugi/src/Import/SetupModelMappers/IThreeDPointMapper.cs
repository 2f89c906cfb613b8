namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;
    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map 3D point.
    /// </summary>
    public interface IThreeDPointMapper
    {
        /// <summary>
        /// Maps 3D point.
        /// </summary>
        /// <param name="gen4ThreeDPoint">Gen4 3D point.</param>
        /// <returns>Return 3D point.</returns>
        ObjectModel.Setup.ThreeDPoint Map(CardModel.SetupModel.ThreeDPoint gen4ThreeDPoint);
    }
}
