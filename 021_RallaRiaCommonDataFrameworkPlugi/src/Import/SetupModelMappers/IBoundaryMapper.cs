/*
 * Declares the contract that builds Setup Boundaries from a SetupModel, the Setup.SetupModel and a
 * setup path.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IBoundaryMapper
    {
        /// <summary>
        /// The setup path is passed with both models.
        /// </summary>
        List<Setup.Boundary> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel, string setupPath);
    }
}
