/*
 * Converts one protobuf setup-model product into its common-model counterpart by dispatching on
 * its runtime type. Chemicals and fertilizers go to their own mappers together with both setup
 * models, and any other product goes to the EPA product mapper. The parameterless constructor
 * wires in the default mapper implementations, and the other constructor lets callers supply their
 * own.
 */
using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Common = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ProductEntityMapper : IProductEntityMapper
    {
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly IEpaProductMapper _epaProductMapper;

        public ProductEntityMapper() : this(new ChemicalMapper(), new FertilizerMapper(), new EpaProductMapper())
        {

        }

        public ProductEntityMapper(IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper, IEpaProductMapper epaProductMapper)
        {
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
            _epaProductMapper = epaProductMapper;
        }

        public Common.Product Map(Gen4.Product gen4Product, Gen4.SetupModel gen4SetupModel, Common.SetupModel comSetupModel)
        {
            if (gen4Product == null)
            {
                return null;
            }

            if (gen4Product is Gen4.Chemical)
            {
                return _chemicalMapper.Map(gen4Product as Gen4.Chemical, gen4SetupModel, comSetupModel);
            }

            if (gen4Product is Gen4.Fertilizer)
            {
                return _fertilizerMapper.Map(gen4Product as Gen4.Fertilizer, gen4SetupModel, comSetupModel);
            }

            // Reached for any type other than Chemical or Fertilizer. The as-cast yields null when
            // the object is not a Gen4.EPAProduct, and neither setup model is passed on.
            return _epaProductMapper.Map<Common.EpaProduct>(gen4Product as Gen4.EPAProduct);
        }
    }
}
