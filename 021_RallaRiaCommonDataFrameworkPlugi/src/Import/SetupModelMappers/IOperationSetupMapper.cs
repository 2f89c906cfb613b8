namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map <see cref="List{OperationSetup}"/> to object model list<see cref="List{OperationSetup}"/>
    /// </summary>
    public interface IOperationSetupMapper
    {
        /// <summary>
        /// Used map Gen4 list of <see cref="CardModel.SetupModel.OperationSetup"/> to CDF type <see cref="List{OperationSetup}"/>.
        /// </summary>
        /// <param name="gen4OperationSetups">Gen4 setups.</param>
        /// <returns>CDF operations.</returns>
        List<ObjectModel.Setup.OperationSetup> Map(List<CardModel.SetupModel.OperationSetup> gen4OperationSetups);
    }
}
