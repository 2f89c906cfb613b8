namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;

    using ObjectModel.Setup;

    using Guid = System.Guid;
    
    /// <summary>
    /// Interface for mapping <see cref="IOTConnection"/> to <see cref="RTKBaseStationIOTConnection"/>.
    /// </summary>
    public interface IRTKBaseStationIOTConnectionMapper
    {
        /// <summary>
        /// Maps Protobuf <see cref="IOTConnection"/> to <see cref="RTKBaseStationIOTConnection"/>.
        /// </summary>
        /// <param name="rtkBaseStationIotConnection">Contains Protobuf <see cref="IOTConnection"/> reference.</param>
        /// <returns>Returns mapped <see cref="RTKBaseStationIOTConnection"/>.</returns>
        RTKBaseStationIOTConnection Map(IOTConnection rtkBaseStationIotConnection);
    }
}
