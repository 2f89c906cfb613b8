namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    /// <summary>
    /// Mapper to map MBR.
    /// </summary>
    public interface IMbrMapper
    {
        /// <summary>
        /// Maps list of point to MBR.
        /// </summary>
        /// <param name="geometrys">List of geometry.</param>
        /// <returns>MBR instance.</returns>
        ObjectModel.Setup.MBR Map(List<ObjectModel.Setup.Geometry> geometrys);
    }
}
