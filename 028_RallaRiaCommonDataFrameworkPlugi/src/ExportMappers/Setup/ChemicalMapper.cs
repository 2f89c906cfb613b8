/*
 * Converts common-model chemical products into RCD chemical objects, reusing a chemical already
 * registered in the setup or else building one and adding it to the setup's list. The list-level
 * Map maps each chemical first, then appends carrier products whose carrier ID matches no chemical
 * mapped so far. Carriers are built from the out-of-box Carrier chemical type and are returned
 * without being added to the setup's list. Both paths finish in MapEpaProduct and wrap any failure
 * in an EntityMappingException naming the product's ID and name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class ChemicalMapper : IChemicalMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IChemicalTypeMapper _chemicalTypeMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IProductDetailsMapper _productDetailsMapper;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Builds default sub-mappers that share the given factory; the entity mapper takes no
        /// factory.
        /// </summary>
        public ChemicalMapper(IRcdModelFactory factory)
            : this(factory, new ChemicalTypeMapper(factory), new BrandMapper(factory), new ProductDetailsMapper(factory), new EntityMapper())
        {
        }

        public ChemicalMapper(IRcdModelFactory factory, IChemicalTypeMapper chemicalTypeMapper, IBrandMapper brandMapper, IProductDetailsMapper productDetailsMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _chemicalTypeMapper = chemicalTypeMapper;
            _brandMapper = brandMapper;
            _productDetailsMapper = productDetailsMapper;
            _entityMapper = entityMapper;
        }

        public IList<IChemical> Map(Products products, ISetup setup)
        {
            // With no chemicals the result is empty, and carrier products are not examined at all.
            if (products.Chemicals == null)
            {
                return new List<IChemical>();
            }

            var rcdChemicals = products.Chemicals.Select(p => Map(p, setup)).ToList();

            // Parsing the carrier ID and calling ToString on the result puts it in the same text
            // form as the mapped IDs. The filter is evaluated lazily, so a carrier added in an
            // earlier iteration also counts. For example, two carriers sharing one CarrierID yield
            // only one chemical. A CarrierID that is not a valid Guid throws here, outside the try
            // in MapCarrier.
            foreach (var chemical in products.GetCarrierProducts().Where(c => rcdChemicals.All(x => x.ID.ToString() != Guid.Parse(c.CarrierID).ToString())))
            {
                rcdChemicals.Add(MapCarrier(chemical, setup));
            }

            return rcdChemicals;
        }

        private IChemical MapCarrier(EpaProduct chemical, ISetup setup)
        {
            try
            {
                // carriers require a product type of Carrier that is out of box, if null then we will need to throw an exception
                var carrierProductType = OutOfBoxData.ChemicalTypes.First(x => x.Name == "Carrier");

                var carrierType = _chemicalTypeMapper.Map(carrierProductType, setup);

                var rcdChemical = _factory.CreateChemical(Guid.Parse(chemical.CarrierID), NameSanitizer.Clean(chemical.Name), carrierType);

                _entityMapper.Map(chemical, rcdChemical);

                return MapEpaProduct(chemical, setup, rcdChemical);
            }
            catch (Exception e)
            {
                // A missing Carrier type makes First throw, and that failure is reported under the
                // carrier's ID and name.
                throw new EntityMappingException(chemical.CarrierID, chemical.Name, EntityType.Product, e.Message, e);
            }
        }


        public IChemical Map(Chemical chemical, ISetup setup)
        {
            if (chemical == null)
            {
                return null;
            }

            // Looking up the ID first means that mapping the same chemical twice returns the same
            // instance rather than a duplicate.
            var found = setup.FindChemical(chemical.Id);

            return found ?? CreateAndAddChemical(chemical, setup);
        }

        private IChemical CreateAndAddChemical(Chemical chemical, ISetup setup)
        {
            // A setup with no chemical list gets an empty one so the new chemical can be added.
            if (setup.Chemicals == null) { setup.Chemicals = new List<IChemical>(); }

            var rcdChemical = CreateChemical(chemical, setup);

            setup.Chemicals.Add(rcdChemical);

            return rcdChemical;
        }

        private IChemical CreateChemical(Chemical chemical, ISetup setup)
        {
            try
            {
                var type = _chemicalTypeMapper.Map(chemical.ChemicalType, setup);

                var rcdChemical = _factory.CreateChemical(chemical.Id, NameSanitizer.Clean(chemical.Name), type);

                _entityMapper.Map(chemical, rcdChemical);

                // A null restricted-use flag is exported as false.
                rcdChemical.RestrictedUse = chemical.IsRestrictedUse.GetValueOrDefault();

                return MapEpaProduct(chemical, setup, rcdChemical);
            }
            catch (Exception e)
            {
                throw new EntityMappingException(chemical.Id.ToString(), chemical.Name, EntityType.Product, e.Message, e);
            }
        }

        private IChemical MapEpaProduct(EpaProduct chemical, ISetup setup, IChemical eicChemical)
        {
            // A missing reference ID becomes the type's default value.
            eicChemical.RefID = chemical.ReferenceId.GetValueOrDefault();
            eicChemical.MaterialClassification = MaterialClassificationConverter.Convert(chemical.MaterialClassification);

            if (chemical.Brand != null)
            {
                eicChemical.Brand = _brandMapper.Map(chemical.Brand, setup);
            }

            if (chemical.ProductDetails != null)
            {
                eicChemical.ProductDetails = _productDetailsMapper.Map(chemical.ProductDetails, setup);
            }

            // A null or empty registration number leaves the chemical's existing value unchanged.
            if (!string.IsNullOrEmpty(chemical.EpaRegistrationNumber))
            {
                eicChemical.EPARegistrationNumber = chemical.EpaRegistrationNumber;
            }

            return eicChemical;
        }
    }
}
