/*
 * Declares contracts that map ImplementModels in bulk or one at a time, against an ISetupModel.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IImplementModelMapper
    {
        List<Setup.ImplementModel> Map(SetupModel gen4SetupModel, Setup.ISetupModel comSetupModel);
        /// <summary>
        /// The per-item overload takes both the SetupModel and the ISetupModel, the same as the
        /// list overload.
        /// </summary>
        Setup.ImplementModel Map(ImplementModel gen4ImplementModel, SetupModel gen4SetupModel, Setup.ISetupModel comSetupModel);
    }
}
