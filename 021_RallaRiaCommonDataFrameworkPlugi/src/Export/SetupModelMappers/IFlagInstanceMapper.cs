/*
 * Converts object-model flags into card-model FlagInstances and, unlike the other list mappers
 * here, takes both a card path and the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IFlagInstanceMapper
    {
        List<FlagInstance> Map(List<ObjectModel.Setup.FlagInstance> comFlags, string cardPath, ISetupModel gen4SetupModel);
    }
}
