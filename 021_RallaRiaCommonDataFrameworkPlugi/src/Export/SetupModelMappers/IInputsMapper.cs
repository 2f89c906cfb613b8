/*
 * Builds one card-model Inputs object from the object model's Products and the card-model setup
 * model, whose Inputs property holds such a value.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ISetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ISetupModel;
using Products = RallaRia.CommonDataFramework.ObjectModel.Setup.Products;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IInputsMapper
    {
        Inputs Map(Products products, ISetupModel gen4SetupModel);
    }
}
