/*
 * Resolves source brands against the setup's brand list. A brand that setup.FindBrand already
 * knows by Id is reused, and any other brand is created and appended to setup.Brands. New brands
 * are built by the factory from Id and cleaned Name, then completed by the entity mapper, which is
 * given the names already present in the setup.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class BrandMapper : IBrandMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        public BrandMapper(IRcdModelFactory factory) 
            : this(factory, new EntityMapper())
        {
        }

        public BrandMapper(IRcdModelFactory factory, IEntityMapper entityMapper)
        {
            _factory = factory;
            _entityMapper = entityMapper;
        }

        /// <summary>
        /// Maps element by element, keeping order and length: a null element becomes a null entry,
        /// and a null list returns null.
        /// </summary>
        public IList<IBrand> Map(IList<Brand> brands, ISetup setup)
        {
            if (brands == null)
            {
                return null;
            }
            return brands.Select(b => Map(b, setup)).ToList();
        }

        public IBrand Map(Brand brand, ISetup setup)
        {
            if (brand == null)
            {
                return null;
            }
            // FindBrand is tried first, so a brand is created and added only when the setup has no
            // match for its Id.
            return setup.FindBrand(brand.Id) ?? CreateAndAddBrand(brand, setup);
        }

        /// <summary>
        /// The list is created on first use so the Add below cannot fail on a setup that has no
        /// brands yet.
        /// </summary>
        private IBrand CreateAndAddBrand(Brand brand, ISetup setup)
        {
            if (setup.Brands == null)
            {
                setup.Brands = new List<IBrand>();
            }
            // Names are collected before the new brand is added, so the entity mapper sees only
            // the names of existing brands.
            var brandNames = setup.Brands.Select(b => b.Name).ToList();
            var newEicBrand = CreateBrand(brand, brandNames);
            setup.Brands.Add(newEicBrand);
            return newEicBrand;
        }

        private IBrand CreateBrand(Brand brand, IList<string> brandNames)
        {
            var eicBrand = _factory.CreateBrand(brand.Id, brand.Name.Clean());
            _entityMapper.Map(brand, eicBrand, brandNames);
            // A missing ReferenceId becomes its type's default value.
            eicBrand.RefID = brand.ReferenceId.GetValueOrDefault();
            
            return eicBrand;
        }
    }
}
