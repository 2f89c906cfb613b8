/*
 * Converts common-model product mixes into RCD product mixes registered in an ISetup. A mix
 * already in the setup with the same Id is returned instead of a new one being created. A new mix
 * is built by the factory from the sanitised name, solution rate and mapped components. It then
 * gets entity data, a lock flag, a material classification and a mapped carrier, and only after
 * that is it appended to setup.ProductMixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IProductMixCarrierMapper _productMixCarrierMapper;
        private readonly IProductMixComponentMapper _productMixComponentMapper;
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Builds the default carrier, component and entity mappers, all sharing this factory; the
        /// other constructor lets them be injected instead.
        /// </summary>
        public ProductMixMapper(IRcdModelFactory factory)
            : this(factory, new ProductMixCarrierMapper(factory), new ProductMixComponentMapper(factory), new EntityMapper())
        {
        }

        public ProductMixMapper(IRcdModelFactory factory, IProductMixCarrierMapper productMixCarrierMapper,
            IProductMixComponentMapper productMixComponentMapper, IEntityMapper entityMapper)
        {
            _productMixCarrierMapper = productMixCarrierMapper;
            _productMixComponentMapper = productMixComponentMapper;
            _entityMapper = entityMapper;
            _factory = factory;
        }

        public IList<IProductMix> Map(Products products, ISetup setup)
        {
            // Returns null when products or its ProductMixes is null; otherwise the list has one
            // entry per source mix, in source order, with null for any null entry.
            return products?.ProductMixes?.Select(p => Map(p, products, setup)).ToList();
        }

        public IProductMix Map(ProductMix productMix, Products products, ISetup setup)
        {
            if (productMix == null) return null;
            var existing = setup.FindProductMix(productMix.Id);
            return existing ?? CreateAndAddProductMix(productMix, products, setup);
        }

        private IProductMix CreateAndAddProductMix(ProductMix productMix, Products products, ISetup setup)
        {
            // CreateProductMix reads setup.ProductMixes to collect existing names, so the list
            // must exist before that call, not just before the Add.
            if (setup.ProductMixes == null)
            {
                setup.ProductMixes = new List<IProductMix>();
            }

            var newProductMix = CreateProductMix(productMix, products, setup);

            // The mix is added only after it is fully built, so the name list given to the entity
            // mapper holds the mixes already present but not this one.
            setup.ProductMixes.Add(newProductMix);
            return newProductMix;
        }

        private IProductMix CreateProductMix(ProductMix productMix, Products products, ISetup setup)
        {
            var solutionRate = GetSolutionRate(productMix);
            // Components are mapped before the factory call because the factory takes them as an
            // argument.
            var productMixComponents = _productMixComponentMapper.Map(productMix.Components, setup).ToList();

            var productMixRcd = _factory.CreateProductMix(productMix.Id, NameSanitizer.Clean(productMix.Name),
                solutionRate, productMixComponents);

            var stateNames = setup.ProductMixes.Select(p => p.Name).ToList();
            _entityMapper.Map(productMix, productMixRcd, stateNames);

            // A null IsLocked is exported as unlocked.
            productMixRcd.Locked = productMix.IsLocked ?? false;
            productMixRcd.MaterialClassification =
                MaterialClassificationConverter.Convert(productMix.MaterialClassification);
            // The carrier is mapped last, with the same products and setup passed through.
            productMixRcd.MixCarrier = _productMixCarrierMapper.Map(productMix.Carrier, products, setup);

            return productMixRcd;
        }

        private static VariableNumber GetSolutionRate(ProductMix productMix)
        {
            return productMix.SolutionRate;
        }
    }
}
