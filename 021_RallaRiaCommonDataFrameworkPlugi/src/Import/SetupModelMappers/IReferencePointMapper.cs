namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map ReferencePoint.
    /// </summary>
    public interface IReferencePointMapper
    {
        /// <summary>
        /// Maps ReferencePoint type.
        /// </summary>
        /// <param name="gen4ReferencePoint">GPS+ ReferencePoint instance.</param>
        /// <returns>ReferencePoint instance.</returns>
        ReferencePoint Map(CardModel.SetupModel.ReferencePoint gen4ReferencePoint);
    }
}
