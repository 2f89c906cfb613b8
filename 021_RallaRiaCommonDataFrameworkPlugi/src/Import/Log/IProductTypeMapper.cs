/*
 * Declares a one-method contract that maps a masterdata ProductType to a Setup ProductType; the
 * Setup alias separates the two types of the same name.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IProductTypeMapper
    {
        Setup.ProductType Map(ProductType productType);
    }
}
