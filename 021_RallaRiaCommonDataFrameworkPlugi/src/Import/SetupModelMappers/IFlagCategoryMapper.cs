/*
 * Declares a contract that converts a list of FlagCategory entries into Setup FlagCategories.
 */
using comSM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using gen4SM = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IFlagCategoryMapper
    {
        List<comSM.FlagCategory> Map(List<gen4SM.FlagCategory> flagCategories);
    }
}
