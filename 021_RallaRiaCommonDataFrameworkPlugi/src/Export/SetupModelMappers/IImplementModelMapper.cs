/*
 * Aliases keep the two ImplementModel types apart: object-model entries become card-model
 * ImplementModelData, given the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ObjectModelImplementModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementModel;
using ImplementModelData = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ImplementModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IImplementModelMapper
    {
        /// <summary>
        /// The setup model exposes FindImplementModel by Guid or name for implementations that need
        /// lookups.
        /// </summary>
        List<ImplementModelData> Map(List<ObjectModelImplementModel> comImplementModels, ISetupModel gen4SetupModel);
    }
}
