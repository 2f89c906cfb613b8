/*
 * Converts object-model Implements into card-model Implements, given the setup model, which offers
 * FindImplement by Guid or name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IImplementMapper
    {
        List<Implement> Map(List<ObjectModel.Setup.Implement> comImplements, ISetupModel gen4SetupModel);
    }
}
