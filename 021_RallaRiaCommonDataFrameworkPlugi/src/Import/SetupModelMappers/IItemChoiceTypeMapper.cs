namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map ItemChoiceType type.
    /// </summary>
    public interface IItemChoiceTypeMapper
    {
        /// <summary>
        /// Maps item choice type to object model instance.
        /// </summary>
        /// <param name="itemChoiceType2">Gen4 ItemChoiceType instance.</param>
        /// <returns>Return ItemChoiceType instance.</returns>
        ItemChoiceType1 Map(CardModel.SetupModel.ItemChoiceType2 itemChoiceType2);

        /// <summary>
        /// Maps item choice type from Gen4 enum to CDF enum.
        /// </summary>
        /// <param name="itemChoiceType">Gen4 enum.</param>
        /// <returns>Equivalent CDF enumeration.</returns>
        ItemChoiceType Map(CardModel.SetupModel.ItemChoiceType1 itemChoiceType);
    }
}
