using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using Catalog = AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog;
using Operator = RallaRia.CommonDataFramework.ObjectModel.Setup.Operator;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// This implementation of <see cref="IPersonMapper"/> attempts to translate CDF operators to ADAPT persons.
    /// </summary>
    public class PersonMapper : IPersonMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        #region Constructors

        public PersonMapper() : this(new UniqueIdMapper()) {}

        public PersonMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        #endregion Constructors

        #region IPersonMapper Members

        public Person Map(Operator @operator, Catalog catalog)
        {
            // Looking up first means repeated operators with the same Id reuse one catalog person
            // instead of adding duplicates.
            return @operator == null ? null : FindExistingPerson(@operator, catalog) ?? CreateAndAddPerson(@operator, catalog);
        }
        public List<Person> Map(List<Operator> operators, Catalog catalog)
        {
            // A null list gives null, not an empty list.
            if (operators == null) return null;
            return operators.Select(x => Map(x, catalog)).ToList();
        }
        #endregion IPersonMapper Members

        #region Private Helpers

        /// <summary>
        /// Create a new agGateway.ADAPT.ApplicationDataModel.Logistics.Person from an input Operator, and add it to the specified Catalog.
        /// </summary>
        private Person CreateAndAddPerson(Operator @operator, Catalog catalog)
        {
            if (@operator == null)
                return null;
            var person = new Person
            {
                CombinedName = @operator.Name,
                ContextItems = GetContextItems(@operator),
            };
            // The operator Id is stored as a Guid unique id. FindExistingPerson matches on this
            // id.
            person.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(@operator.Id));

            // Adding to the catalog is what lets later calls for the same operator find and reuse
            // this person.
            catalog.AddToCollection(person);
            return person;
        }

        /// <summary>
        /// Grab only the License of the Operator as a context item.
        /// </summary>
        private static List<ContextItem> GetContextItems(Operator @operator)
        {
            // Only the license is carried as a context item; the name goes into CombinedName.
            return new List<ContextItem>
                   {
                       new ContextItem
                       {
                           Code = "License",
                           Value = @operator.License
                       }
                   };
        }

        /// <summary>
        /// Looks in the catalog for a Person whose identifier matches the Id of the input operator.
        /// </summary>
        private Person FindExistingPerson(Operator @operator, Catalog catalog)
        {
            // If several persons carry the same id, the first one in the catalog is returned.
            return catalog.FindBy<Person>(soylentGreen => soylentGreen.FirstOrDefault(s => s.Id.FindRallaRiaId() == @operator.Id));
        }
        #endregion Private Helpers
    }
}
