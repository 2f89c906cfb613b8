/*
 * Converts object-model Clients into card-model Clients, with the card-model setup model passed in
 * alongside the source list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IClientMapper
    {
        List<Client> Map(List<ObjectModel.Setup.Client> comClients, ISetupModel gen4SetupModel);
    }
}
