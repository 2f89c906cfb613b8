/*
 * Converts object-model Fertilizers into card-model Fertilizers, given the setup model, which
 * offers FindFertilizer by Guid or name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IFertilizerMapper
    {
        List<Fertilizer> Map(List<ObjectModel.Setup.Fertilizer> comFertilizers, ISetupModel gen4SetupModel);
    }
}
