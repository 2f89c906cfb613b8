/*
 * Declares contracts that map Farms, either all of those in a SetupModel or one farm with both
 * models as context.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IFarmMapper
    {
        List<Setup.Farm> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);
        /// <summary>
        /// The single-farm overload still needs both setup models.
        /// </summary>
        Setup.Farm Map(Farm gen4Farm, SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);
    }
}
