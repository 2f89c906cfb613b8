namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Mapper to map ImplementType type.
    /// </summary>
    public interface IImplementTypeMapper
    {
        /// <summary>
        /// Maps Implement type from gen4 setup model to CDF setup model instance.
        /// </summary>
        /// <param name="gen4SetupModel">gen4 Setup model instance.</param>
        /// <param name="comSetupModel">Common object model setup instance.</param>
        /// <returns>Return implement type instances.</returns>
        List<ObjectModel.Setup.ImplementType> Map(CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel);

        /// <summary>
        /// Maps Implement Type to the CDF equivalent.
        /// </summary>
        /// <param name="gen4ImplementType">Gen4 Implement type instance.</param>
        /// <param name="comSetupModel">CDF type Setup model instance.</param>
        /// <returns>CDF Implement type.</returns>
        ObjectModel.Setup.ImplementType Map(CardModel.SetupModel.ImplementType gen4ImplementType, ISetupModel comSetupModel);
    }
}
