using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using ProductType = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    /// <summary>
    /// Mapper to convert the common chemical type to the RCD chemical type object
    /// </summary>
    public class ChemicalTypeMapper : IChemicalTypeMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        public ChemicalTypeMapper(IRcdModelFactory factory) : this(factory, new EntityMapper()) { }
        public ChemicalTypeMapper(IRcdModelFactory factory, IEntityMapper entityMapper)
        {
            _factory = factory;
            _entityMapper = entityMapper;
        }

        /// <summary>
        /// Map a list of chemical types
        /// </summary>
        /// <param name="chemicalTypes">Collection of common chemical type objects</param>
        /// <param name="setup">RCD Setup instance</param>
        /// <returns>A collection of chemical types</returns>
        public IList<IProductType> Map(IList<ProductType> chemicalTypes, ISetup setup)
        {
            // A null list gives an empty list. Null entries map to null, so the result keeps the
            // input's count and order.
            return chemicalTypes == null ? new List<IProductType>() : chemicalTypes.Select(c => Map(c, setup)).ToList();
        }

        /// <summary>
        /// Maps a chemical type
        /// </summary>
        /// <param name="chemicalType">The common chemical type object</param>
        /// <param name="setup">RCD Setup instance</param>
        /// <returns>A pre-existing chemical type object when one is present, otherwise a new chemical type object</returns>
        public IProductType Map(ProductType chemicalType, ISetup setup)
        {
            if (chemicalType == null)
                return null;

            // An existing chemical type with the same Id is reused. Only when none is found is a
            // new one built and added to the setup.
            return setup.FindChemicalType(chemicalType.Id) ?? CreateAndAddChemicalType(chemicalType, setup);
        }

        private IProductType CreateAndAddChemicalType(ProductType chemicalType, ISetup setup)
        {
            if (setup.ChemicalTypes == null)
                setup.ChemicalTypes = new List<IProductType>();

            // Names are captured before the new type is added, so it is checked only against types
            // already in the setup.
            var chemicalTypeNames = setup.ChemicalTypes.Select(c => c.Name).ToList();

            IProductType newChemicalType = CreateChemicalType(chemicalType, chemicalTypeNames);
            // Added only once fully built. If building throws, the setup's list is left without
            // it.
            setup.ChemicalTypes.Add(newChemicalType);

            return newChemicalType;
        }


        private IProductType CreateChemicalType(ProductType chemicalType, IList<string> chemicalTypeNames)
        {
            var rcdChemicalType = _factory.CreateChemicalType(chemicalType.Id, NameSanitizer.Clean(chemicalType.Name));

            _entityMapper.Map(chemicalType, rcdChemicalType, chemicalTypeNames);

            // Set after the entity mapper runs, so this value stands. A missing ReferenceId
            // becomes the default of its type.
            rcdChemicalType.RefID = chemicalType.ReferenceId.GetValueOrDefault();

            return rcdChemicalType;
        }
    }
}
