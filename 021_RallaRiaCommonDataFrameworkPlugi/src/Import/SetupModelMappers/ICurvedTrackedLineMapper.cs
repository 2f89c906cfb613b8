/*
 * Declares the contract that builds Setup CurvedTrackedLines from a SetupModel, the
 * Setup.SetupModel and a setup path.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using gen4GeoJson = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface ICurvedTrackedLineMapper
    {
        /// <summary>
        /// The setup path is passed with both models.
        /// </summary>
        List<Setup.CurvedTrackedLine> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel, string setupPath);
    }
}
