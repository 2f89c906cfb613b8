/*
 * Converts framework product types into RCD fertilizer types for export. It reuses a fertilizer
 * type the setup already holds, looked up by Id, and otherwise builds one through the factory and
 * appends it to the setup. Because each created type is added to the shared setup, a later lookup
 * with the same Id in that setup finds it.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class FertilizerTypeMapper : IFertilizerTypeMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Supplies a new EntityMapper when none is given.
        /// </summary>
        public FertilizerTypeMapper(IRcdModelFactory factory)
            : this(factory, new EntityMapper())
        {

        }

        public FertilizerTypeMapper(IRcdModelFactory factory, IEntityMapper entityMapper)
        {
            _factory = factory;
            _entityMapper = entityMapper;
        }

        public IList<IProductType> Map(IList<ProductType> fertilizerTypes, ISetup setup)
        {
            if (fertilizerTypes == null)
            {
                return null;
            }

            // A null list yields null; null items map to null entries, so length and order are
            // kept.
            return fertilizerTypes.Select(f=>Map(f, setup)).ToList();;
        }

        public IProductType Map(ProductType fertilizerType, ISetup setup)
        {
            if (fertilizerType == null)
            {
                return null;
            }

            var rcdFertilizerType = setup.FindFertilizerType(fertilizerType.Id);
            // Creation happens only when the lookup misses, so each Id is added to a given setup
            // at most once.
            return rcdFertilizerType ?? CreateAndAddFertilizerType(fertilizerType, setup);
        }

        private IProductType CreateAndAddFertilizerType(ProductType fertilizerType, ISetup setup)
        {
            if (setup.FertilizerTypes == null)
            {
                // Created on first use so the name snapshot and the Add below have a list to work
                // on.
                setup.FertilizerTypes = new List<IProductType>();
            }

            // Taken before the Add below, so the new type's own name is not in the list.
            var fertilizerTypeNames = setup.FertilizerTypes.Select(f => f.Name).ToList(); // necessary to make "sure" name of this fertilizer type is unique
            var createdFertilizerType = CreateFertilizerType(fertilizerType, fertilizerTypeNames);
            setup.FertilizerTypes.Add(createdFertilizerType);

            return createdFertilizerType;
        }

        private IProductType CreateFertilizerType(ProductType fertilizerType, IList<string> fertilizerTypeNames)
        {
            var createdFertilizerType = _factory.CreateFertilizerType(fertilizerType.Id, NameSanitizer.Clean(fertilizerType.Name));

            _entityMapper.Map(fertilizerType, createdFertilizerType, fertilizerTypeNames);
            // A missing ReferenceId becomes the type's default value rather than null.
            createdFertilizerType.RefID = fertilizerType.ReferenceId.GetValueOrDefault();

            return createdFertilizerType;
        }
    }
}
