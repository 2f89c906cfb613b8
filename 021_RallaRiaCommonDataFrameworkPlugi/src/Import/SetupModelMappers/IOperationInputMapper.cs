namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map <see cref="List{OperationInput}"/> to object model list <see cref="List{OperationInput}"/>.
    /// </summary>
    public interface IOperationInputMapper
    {
        /// <summary>
        /// Maps <see cref="List{OperationInput}"/> to <see cref="List{OperationInput}"/>.
        /// </summary>
        /// <param name="gen4OperationInputs">Operation input gen4 type.</param>
        /// <returns>CDF type operation inputs.</returns>
        List<ObjectModel.Setup.OperationInput> Map(List<CardModel.SetupModel.OperationInput> gen4OperationInputs);
    }
}
