/*
 * Converts object-model CropVariety entries to card-model ones, given the setup model, which
 * offers FindCropVariety by Guid or name.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface ICropVarietyMapper
    {
        List<CropVariety> Map(List<ObjectModel.Setup.CropVariety> comCropVarieties, ISetupModel gen4SetupModel);
    }
}
