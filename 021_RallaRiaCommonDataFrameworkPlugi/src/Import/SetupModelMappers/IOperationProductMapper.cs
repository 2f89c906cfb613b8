namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using CardModel.SetupModel;
    
    using ObjectModel.Setup;

    using OperationProduct = CardModel.SetupModel.OperationProduct;

    /// <summary>
    /// <see cref="OperationProduct"/> Mapper.
    /// </summary>
    public interface IOperationProductMapper
    {
        /// <summary>
        /// Maps Gen 4 <see cref="OperationProduct"/> to CDF type <see cref="OperationProduct"/>.
        /// </summary>
        /// <param name="gen4OperationProduct">Gen4 type.</param>
        /// <returns>CDF type.</returns>
        ObjectModel.Setup.OperationProduct Map(OperationProduct gen4OperationProduct);
    }
}
