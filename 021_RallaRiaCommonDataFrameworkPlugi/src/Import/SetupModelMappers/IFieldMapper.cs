/*
 * Declares the contract that builds Setup Fields from a SetupModel and the Setup.SetupModel being
 * filled.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IFieldMapper
    {
        List<Setup.Field> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);
    }
}
