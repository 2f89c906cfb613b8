/*
 * Declares the contract that builds Setup CropVarieties from a SetupModel and the Setup.SetupModel
 * being filled.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using comSM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface ICropVarietyMapper
    {
        List<comSM.CropVariety> Map(SetupModel gen4SetupModel, comSM.SetupModel comSetupModel);
    }
}
