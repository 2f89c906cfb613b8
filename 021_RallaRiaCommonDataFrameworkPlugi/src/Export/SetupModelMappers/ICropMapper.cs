/*
 * Object-model crops become card-model CropData, with the setup model passed in; aliases keep the
 * two Crop types apart.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ObjectModelCrop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
using CropData = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Crop;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface ICropMapper
    {
        /// <summary>
        /// ISetupModel looks crops up by a long id, not by a Guid as it does for every other
        /// entity.
        /// </summary>
        List<CropData> Map(List<ObjectModelCrop> comCrops, ISetupModel gen4SetupModel);
    }
}
