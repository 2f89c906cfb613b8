namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map product mix.
    /// </summary>
    public interface IProductMixMapper
    {
        /// <summary>
        /// Maps product mix to Product mix.
        /// </summary>
        /// <param name="gen4SetupModel">Gen4 Setup model.</param>
        /// <param name="comSetupModel">Common object model setup model.</param>
        /// <returns>List of product mix instance.</returns>
        List<ObjectModel.Setup.ProductMix> Map(CardModel.SetupModel.SetupModel gen4SetupModel, ObjectModel.Setup.SetupModel comSetupModel);
    }
}
