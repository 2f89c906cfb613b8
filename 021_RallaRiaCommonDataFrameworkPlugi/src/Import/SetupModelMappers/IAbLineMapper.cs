/*
 * Declares the contract that builds Setup ABLines from a SetupModel together with the
 * Setup.SetupModel being filled.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IAbLineMapper
    {
        /// <summary>
        /// Unlike the curve mapper, this one takes no setup path.
        /// </summary>
        List<Setup.ABLine> Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel);
    }
}
