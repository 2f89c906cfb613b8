/*
 * Declares contracts that map Chemicals, either all of those in a SetupModel or one at a time with
 * both models as context.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IChemicalMapper
    {
        List<Setup.Chemical> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);
        /// <summary>
        /// The single-item overload still takes both setup models, so per-item mapping has the same
        /// context as the list overload.
        /// </summary>
        Setup.Chemical Map(Chemical gen4Chemical, SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);
    }
}
