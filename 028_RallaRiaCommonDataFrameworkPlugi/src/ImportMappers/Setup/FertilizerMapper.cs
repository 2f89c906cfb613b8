/*
 * Resolves RCD fertilizers to common-model Fertilizer objects, deduplicated through the setup
 * model. The single-item Map returns null for null input, returns an existing fertilizer found by
 * ID, or builds a new one and adds it to setupModel.Products.Fertilizers. Building delegates
 * fertilizer type, brand and product details to injected mappers, passing the same setup model so
 * they can reuse or register their own entries.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Mapper for Fertilizers.
    /// </summary>
    public class FertilizerMapper : IFertilizerMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly IFertilizerTypeMapper _fertilizerTypeMapper;
        private readonly IProductDetailsMapper _productDetailsMapper;
        private readonly EntityMapper _entityMapper;
        
        /// <summary>
        /// The parameterless constructor wires in the concrete mappers; the other overload lets
        /// them be substituted.
        /// </summary>
        public FertilizerMapper()
            : this(new BrandMapper(), new FertilizerTypeMapper(), new ProductDetailsMapper())
        {
        }

        public FertilizerMapper(IBrandMapper brandMapper,
                                IFertilizerTypeMapper fertilizerTypeMapper,
                                IProductDetailsMapper productDetailsMapper)
        {
            _brandMapper = brandMapper;
            _fertilizerTypeMapper = fertilizerTypeMapper;
            _productDetailsMapper = productDetailsMapper;
            _entityMapper = new EntityMapper();
        }

        public List<Fertilizer> Map(IList<IFertilizer> fertilizers, ISetupModel setupModel)
        {
            if (fertilizers == null)
            {
                return new List<Fertilizer>();
            }

            // Null entries in the input list become null entries in the result.
            return fertilizers.Select(f => Map(f, setupModel)).ToList();
        }

        public Fertilizer Map(IFertilizer fertilizer, ISetupModel setupModel)
        {
            if (fertilizer == null)
            {
                return null;
            }

            // Looking up by source ID first keeps a single Fertilizer per ID across calls.
            var fert = setupModel.FindFertilizer(fertilizer.ID);

            if (fert != null)
            {
                return fert;
            }

            return CreateAndAddFertilizer(fertilizer, setupModel);
        }

        private Fertilizer CreateAndAddFertilizer(IFertilizer fertilizer, ISetupModel setupModel)
        {
            // The nested mappers run inside this call, so a new fertilizer type can be registered
            // before the fertilizer itself is added.
            var setupModelFertilizer = CreateFertilizer(fertilizer, setupModel);

            // Both Products and its Fertilizers list are created on first use.
            if (setupModel.Products == null)
            {
                setupModel.Products = new Products();
            }

            if (setupModel.Products.Fertilizers == null)
            {
                setupModel.Products.Fertilizers = new List<Fertilizer>();
            }

            setupModel.Products.Fertilizers.Add(setupModelFertilizer);
            
            return setupModelFertilizer;
        }

        private Fertilizer CreateFertilizer(IFertilizer fertilizer, ISetupModel setupModel)
        {
            var commonModelFertilizer = _entityMapper.Map<Fertilizer>(fertilizer);

            commonModelFertilizer.EpaRegistrationNumber = fertilizer.EPARegistrationNumber;
            // MaterialClassificationSpecified and ReferenceIdSpecified are set true whatever the
            // source values are.
            commonModelFertilizer.MaterialClassification = MaterialClassificationConverter.Convert(fertilizer.MaterialClassification);
            commonModelFertilizer.MaterialClassificationSpecified = true;
            commonModelFertilizer.ReferenceId = fertilizer.RefID;
            commonModelFertilizer.ReferenceIdSpecified = true;
            // FertilizerTypeMapper reuses a type found by ID or adds the new one to
            // setupModel.FertilizerTypes.
            commonModelFertilizer.FertilizerType = _fertilizerTypeMapper.Map(fertilizer.FertilizerType, setupModel);
            commonModelFertilizer.Brand = _brandMapper.Map(fertilizer.Brand, setupModel);
            commonModelFertilizer.ProductDetails = _productDetailsMapper.Map(fertilizer.ProductDetails, setupModel);

            return commonModelFertilizer;
        }
    }
}
