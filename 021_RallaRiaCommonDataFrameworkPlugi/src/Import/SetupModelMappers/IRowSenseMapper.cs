namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using Protobuf = CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// <see cref="RowSense"/> mapper.
    /// </summary>
    public interface IRowSenseMapper
    {
        /// <summary>
        /// Maps A List of <see cref="Protobuf.RowMap"/> to List of <see cref="RowSense"/>.
        /// </summary>
        /// <param name="rowMaps">A list of  <see cref="Protobuf.RowMap"/>.</param>
        /// <returns>List of <see cref="RowSense"/>.</returns>
        List<RowSense> Map(
            List<Protobuf.RowMap> rowMaps);
    }
}
