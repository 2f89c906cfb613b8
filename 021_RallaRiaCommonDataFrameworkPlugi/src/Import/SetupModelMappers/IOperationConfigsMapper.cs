namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using ObjectModel.Setup;

    using OperationConfig = CardModel.SetupModel.OperationConfig;
    
    /// <summary>
    /// Mapper to map <see cref="List{OperationConfig}"/> to object model list <see cref="List{OperationConfig}"/>
    /// </summary>
    public interface IOperationConfigsMapper
    {
        /// <summary>
        /// Used map Gen4 list of <see cref="OperationConfig"/> to CDF type <see cref="List{OperationConfig}"/>.
        /// </summary>
        /// <param name="gen4OperationsConfigs">Gen4 setup configs.</param>
        /// <returns>CDF configurations.</returns>
        List<ObjectModel.Setup.OperationConfig> Map(List<OperationConfig> gen4OperationsConfigs);
    }
}
