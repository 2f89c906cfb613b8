/*
 * Turns framework fertilizers into RCD fertilizers in a shared setup and returns an existing one
 * when setup already holds that Id. For a new one, CreateFertilizer maps its fertilizer type,
 * builds it through the factory with a cleaned name, fills entity fields with a name unique across
 * all setup fertilizers, and copies the optional reference, classification, brand, product details
 * and EPA number. CreateAndAddFertilizer then appends the result to setup.Fertilizers. Errors
 * during creation are wrapped with the fertilizer's identity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class FertilizerMapper : IFertilizerMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IFertilizerTypeMapper _fertilizerTypeMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IProductDetailsMapper _productDetailsMapper;
        private readonly IEntityMapper _entityMapper;

        public FertilizerMapper(IRcdModelFactory factory)
            : this(factory, new FertilizerTypeMapper(factory), new BrandMapper(factory), new ProductDetailsMapper(factory), new EntityMapper())
        {

        }

        public FertilizerMapper(IRcdModelFactory factory, IFertilizerTypeMapper fertilizerTypeMapper, IBrandMapper brandMapper, IProductDetailsMapper productDetailsMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _fertilizerTypeMapper = fertilizerTypeMapper;
            _brandMapper = brandMapper;
            _productDetailsMapper = productDetailsMapper;
            _entityMapper = entityMapper;
        }

        public IList<IFertilizer> Map(IList<Fertilizer> fertilizers, ISetup setup)
        {
            // A null list gives null rather than an empty list.
            if (fertilizers == null)
            {
                return null;
            }

            return fertilizers.Select(f => Map(f, setup)).ToList();
        }

        public IFertilizer Map(Fertilizer fertilizer, ISetup setup)
        {
            if (fertilizer == null)
            {
               return null;
            }

            return setup.FindFertilizer(fertilizer.Id) ?? CreateAndAddFertilizer(fertilizer, setup);
        }

        private IFertilizer CreateAndAddFertilizer(Fertilizer fertilizer, ISetup setup)
        {
            var eicFertilizer = CreateFertilizer(fertilizer, setup);

            // The Add runs outside CreateFertilizer's try block, and CreateFertilizer has already
            // created the list if it was null.
            setup.Fertilizers.Add(eicFertilizer);

            return eicFertilizer;
        }

        private IFertilizer CreateFertilizer(Fertilizer fertilizer, ISetup setup)
        {
            try
            {
                if (setup.Fertilizers == null)
                {
                    setup.Fertilizers = new List<IFertilizer>();
                }

                // The type is mapped before the name pool is taken, so the pool reflects the
                // setup's fertilizers at that point.
                var eicFertilizerType = _fertilizerTypeMapper.Map(fertilizer.FertilizerType, setup);
                
                // The pool spans every fertilizer in the setup regardless of type, so names stay
                // unique setup-wide.
                var nameCollisionPool = setup.Fertilizers.Select(f => f.Name).ToList();

                var eicFertilizer = _factory.CreateFertilizer(fertilizer.Id,
                                                              NameSanitizer.Clean(fertilizer.Name),
                                                              eicFertilizerType);

                _entityMapper.Map(fertilizer, eicFertilizer, nameCollisionPool);
                // A missing reference id is exported as 0.
                eicFertilizer.RefID = fertilizer.ReferenceId ?? 0;
                
                eicFertilizer.MaterialClassification = MaterialClassificationConverter.Convert(fertilizer.MaterialClassification);

                // Brand, product details and the EPA number are copied only when present, so
                // otherwise the factory's values stay in place; an empty EPA string counts as
                // absent.
                if (fertilizer.Brand != null)
                {
                    eicFertilizer.Brand = _brandMapper.Map(fertilizer.Brand, setup);
                }

                if (fertilizer.ProductDetails != null)
                {
                    eicFertilizer.ProductDetails = _productDetailsMapper.Map(fertilizer.ProductDetails, setup);
                }

                if (!string.IsNullOrEmpty(fertilizer.EpaRegistrationNumber))
                {
                    eicFertilizer.EPARegistrationNumber = fertilizer.EpaRegistrationNumber;
                }

                return eicFertilizer;
            }
            catch (Exception e)
            {
                // The rethrow keeps the original message and inner exception and adds the
                // fertilizer's Id and name for reporting.
                throw new EntityMappingException(fertilizer.Id.ToString(), fertilizer.Name, EntityType.Fertilizer, e.Message, e);
            }
        }
    }
}
