/*
 * Converts object-model Farms into card-model Farms, with the setup model, which offers FindFarm,
 * passed in too.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IFarmMapper
    {
        List<Farm> Map(List<ObjectModel.Setup.Farm> comFarms, ISetupModel gen4SetupModel);
    }
}
