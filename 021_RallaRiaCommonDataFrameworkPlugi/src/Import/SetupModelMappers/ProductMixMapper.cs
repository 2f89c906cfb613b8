/*
 * Builds the common-model list of product mixes from the protobuf setup model's inputs. The public
 * Map walks Inputs.ProductMix, and each mix is first created through the unique entity mapper. The
 * injected sub-mappers then fill in its carrier, components, lock flag, material classification
 * and solution rate. Both setup models are passed down to the component mapper.
 */
using System.Linq;
using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Common = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IProductMixComponentMapper _productMixComponentMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;

        public ProductMixMapper() : this(new UniqueEntityMapper(), new ProductMixComponentMapper(), new VariableNumberRepresentationMapper(), new MaterialClassificationMapper())
        {

        }

        public ProductMixMapper(IUniqueEntityMapper uniqueEntityMapper, IProductMixComponentMapper productMixComponentMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper, IMaterialClassificationMapper materialClassificationMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _productMixComponentMapper = productMixComponentMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _materialClassificationMapper = materialClassificationMapper;
        }

        public System.Collections.Generic.List<Common.ProductMix> Map(Gen4.SetupModel gen4SetupModel, Common.SetupModel comSetupModel)
        {
            // Any null link in the SetupModel, Inputs or ProductMix chain gives an empty list
            // instead of null. Null mixes are skipped, but the list can still hold null wherever
            // the private Map returns null.
            return gen4SetupModel?.Inputs?.ProductMix?.Where(x => x != null).Select(x => Map(x, gen4SetupModel, comSetupModel)).ToList() ?? new System.Collections.Generic.List<Common.ProductMix>();
        }

        private Common.ProductMix Map(Gen4.ProductMix gen4ProductMix, Gen4.SetupModel gen4SetupModel, Common.SetupModel comSetupModel)
        {
            var comProductMix = _uniqueEntityMapper.Map<Common.ProductMix>(gen4ProductMix);
            // If the unique entity mapper yields no object, the mix comes back as null and none of
            // its parts are mapped.
            if (comProductMix == null)
            {
                return null;
            }

            comProductMix.Carrier = _productMixComponentMapper.Map(gen4ProductMix.Carrier, gen4SetupModel, comSetupModel);
            comProductMix.Components = _productMixComponentMapper.Map(gen4ProductMix.Components, gen4SetupModel, comSetupModel);
            // Each optional value is copied together with its matching Specified flag, so the two
            // stay paired in the result.
            comProductMix.IsLocked = gen4ProductMix.IsLocked;
            comProductMix.IsLockedSpecified = gen4ProductMix.IsLockedSpecified;
            comProductMix.MaterialClassification = _materialClassificationMapper.Map(gen4ProductMix.MaterialClassification);
            comProductMix.MaterialClassificationSpecified = gen4ProductMix.MaterialClassificationSpecified;
            comProductMix.SolutionRate = _variableNumberRepresentationMapper.Map(gen4ProductMix._SolutionRate);

            return comProductMix;
        }
    }
}
