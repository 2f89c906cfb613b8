/*
 * Declares the contract that builds Setup ABCurves from a SetupModel, filling the given
 * Setup.SetupModel and resolving files under a setup path.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using gen4GeoJson = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IAbCurveMapper
    {
        /// <summary>
        /// The setupPath string is passed along with both setup models.
        /// </summary>
        List<Setup.ABCurve> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel, string setupPath);
    }
}
