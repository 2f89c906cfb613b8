namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map TramLineAttribute.
    /// </summary>
    public interface ITramLineAttributeMapper
    {
        /// <summary>
        /// Maps TramLineAttribute.
        /// </summary>
        /// <param name="gen4TramLineAttribute">GPS+ TramLineAttribute instance.</param>
        /// <returns>TramLineAttribute instance.</returns>
        ObjectModel.Setup.TramLineAttribute Map(CardModel.SetupModel.TramLineAttribute gen4TramLineAttribute);
    }
}
