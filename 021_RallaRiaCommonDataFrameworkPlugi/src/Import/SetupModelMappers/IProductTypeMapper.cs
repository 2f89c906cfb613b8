namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map ProductType type.
    /// </summary>
    public interface IProductTypeMapper
    {
        /// <summary>
        /// Maps list of ProductType.
        /// </summary>
        /// <param name="productTypes">Gen4 list of ProductType instances.</param>
        /// <returns>CDF type list of ProductType instances.</returns>
        List<ObjectModel.Setup.ProductType> Map(List<CardModel.SetupModel.ProductType> productTypes);

        /// <summary>
        /// Maps Product type.
        /// </summary>
        /// <param name="gen4ProductType">Gen4 ProductType instance.</param>
        /// <returns>ProductType instance.</returns>
        ObjectModel.Setup.ProductType Map(CardModel.SetupModel.ProductType gen4ProductType);
    }
}
