/*
 * Declares contracts that map Fertilizers in bulk from a SetupModel or one at a time with both
 * models as context.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IFertilizerMapper
    {
        List<Setup.Fertilizer> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);

        /// <summary>
        /// The per-item overload takes both setup models, the same as the list overload.
        /// </summary>
        Setup.Fertilizer Map(Fertilizer gen4Fertilizer, SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);
    }
}
