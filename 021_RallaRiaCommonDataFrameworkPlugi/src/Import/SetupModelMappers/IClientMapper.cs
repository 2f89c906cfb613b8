/*
 * Declares contracts that map Clients in bulk from a SetupModel or one by one, against the
 * ISetupModel interface.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using comSM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IClientMapper
    {
        List<comSM.Client> Map(SetupModel gen4SetupModel, comSM.ISetupModel comSetupModel);
        /// <summary>
        /// Takes the ISetupModel interface, not the concrete Setup.SetupModel used by most sibling
        /// mappers.
        /// </summary>
        comSM.Client Map(Client gen4Client, comSM.ISetupModel comSetupModel);
    }
}
