namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Mapper to map ImplementSettings type.
    /// </summary>
    public interface IImplementSettingsMapper
    {
        /// <summary>
        /// Maps Implement Settings to object model instance.
        /// </summary>
        /// <param name="gen4ImplementSettings">gen4 Implement Settings type.</param>
        /// <param name="comSetupModel">Common object model setup instance.</param>
        /// <returns>Return Implement Settings instance.</returns>
        List<ObjectModel.Setup.ImplementSettings> Map(List<CardModel.SetupModel.ImplementSettings> gen4ImplementSettings, ISetupModel comSetupModel);

        /// <summary>
        /// Maps Implement Settings object to CDF type instance.
        /// </summary>
        /// <param name="gen4ImplementSetting">Implement Setting instance.</param>
        /// <param name="comSetupModel">CDF type setup model instance.</param>
        /// <returns>Implement setting instance.</returns>
        ObjectModel.Setup.ImplementSettings Map(CardModel.SetupModel.ImplementSettings gen4ImplementSetting, ISetupModel comSetupModel);
    }
}
