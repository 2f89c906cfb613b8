/*
 * Declares two overloads that map a masterdata ProductMix to a Setup ProductMix, one with a
 * session ReferenceDataContext and one without.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IProductMixMapper
    {
        Setup.ProductMix Map(ProductMix productMix);
        /// <summary>
        /// Differs from the first overload only by the ReferenceDataContext argument, so the
        /// compiler picks an overload by whether a context is passed.
        /// </summary>
        Setup.ProductMix Map(ProductMix productMix, ReferenceDataContext referenceDataContext);
    }
}
