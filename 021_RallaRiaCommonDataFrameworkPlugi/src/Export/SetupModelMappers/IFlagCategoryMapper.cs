/*
 * Converts object-model FlagCategory entries into card-model ones, given the setup model, which
 * offers FindFlagCategory by Guid or name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IFlagCategoryMapper
    {
        List<FlagCategory> Map(List<ObjectModel.Setup.FlagCategory> flagCategories, ISetupModel gen4SetupModel);
    }
}
