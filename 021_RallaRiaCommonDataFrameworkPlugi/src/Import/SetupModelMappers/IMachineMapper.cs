namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

    /// <summary>
    /// Mapper for machine property.
    /// </summary>
    public interface IMachineMapper
    {
        /// <summary>
        /// Maps machine.
        /// </summary>
        /// <param name="gen4SetupModel">Gen4 version of setup.</param>
        ///  <param name="comSetupModel">Object model version of setup.</param>
        /// <returns>Return list of machines.</returns>
        List<ObjectModel.Setup.Machine> Map(CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel);

        /// <summary>
        /// Maps Machine to CDF equivalent object.
        /// </summary>
        /// <param name="gen4Machine">Gen 4 Machine type instance.</param>
        /// <param name="gen4SetupModel">Gen4 version of setup.</param>
        /// <param name="comSetupModel">Object model version of setup.</param>
        /// <returns>CDF type Machine instance.</returns>
        ObjectModel.Setup.Machine Map(CardModel.SetupModel.Machine gen4Machine, CardModel.SetupModel.SetupModel gen4SetupModel, ISetupModel comSetupModel);
    }
}
