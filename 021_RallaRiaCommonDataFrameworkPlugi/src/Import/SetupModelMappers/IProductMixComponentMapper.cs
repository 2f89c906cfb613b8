namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Deifnes how mapper for mapping product mix component should look like.
    /// </summary>
    public interface IProductMixComponentMapper
    {
        /// <summary>
        /// Maps product mix components.
        /// </summary>
        /// <param name="gen4ProductMixComponents">Gen4 product mix components.</param>
        /// <param name="gen4SetupModel">Gen4 Setup model.</param>
        /// <param name="comSetupModel">Common object model setup model.</param>
        /// <returns>Product mix component instances.</returns>
        List<ObjectModel.Setup.ProductMixComponent> Map(
            List<CardModel.SetupModel.ProductMixComponent> gen4ProductMixComponents,
            CardModel.SetupModel.SetupModel gen4SetupModel,
            ObjectModel.Setup.SetupModel comSetupModel);

        /// <summary>
        /// Maps product mix component.
        /// </summary>
        /// <param name="gen4ProductMixComponent">Gen4 product mix component.</param>
        /// <param name="gen4SetupModel">Gen4 Setup model.</param>
        /// <param name="comSetupModel">Common object model setup model.</param>
        /// <returns>Product mix component instance.</returns>
        ObjectModel.Setup.ProductMixComponent Map(
            CardModel.SetupModel.ProductMixComponent gen4ProductMixComponent,
            CardModel.SetupModel.SetupModel gen4SetupModel,
            ObjectModel.Setup.SetupModel comSetupModel);
    }
}
