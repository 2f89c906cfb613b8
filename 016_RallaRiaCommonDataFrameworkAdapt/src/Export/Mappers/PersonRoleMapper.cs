/*
 * Finds or creates an ADAPT PersonRole with the operator role for a CDF operator, and keeps it in
 * the given catalog. Map first looks for a catalog Person whose RallaRia id equals the operator's
 * Id, and then for a role that points at that person's ReferenceId. If none is found, it builds a
 * new role. The person comes from the injected IPersonMapper, which may itself add the person to
 * the catalog, and then the role is added.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using Operator = RallaRia.CommonDataFramework.ObjectModel.Setup.Operator;
using Catalog = AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AdaptRepresentations = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;
using AdaptRepresentationInstances = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PersonRoleMapper : IPersonRoleMapper
    {
        /// <summary>
        /// Resolves or creates the Person that a new role refers to. The parameterless constructor
        /// uses PersonMapper.
        /// </summary>
        private readonly IPersonMapper _personMapper;

        #region Constructors

        public PersonRoleMapper() : this(new PersonMapper()) {}

        public PersonRoleMapper(IPersonMapper personMapper)
        {
            _personMapper = personMapper;
        }

        #endregion Constructors

        public PersonRole Map(Operator @operator, Catalog catalog)
        {
            // A null operator gives null, and the catalog is left unchanged.
            if (@operator == null) return null;

            // The lookup runs first, so mapping the same operator again returns the stored role
            // instead of adding a duplicate.
            return FindExistingPersonRole(@operator, catalog) ?? CreateAndAddPersonRole(@operator, catalog);
        }

        private PersonRole CreateAndAddPersonRole(Operator @operator, Catalog catalog)
        {
            // MapPerson runs inside this initializer, so the person is resolved, and possibly
            // added to the catalog, before the role itself is added.
            var personRole = new PersonRole
            {
                Role = new EnumeratedValue
                {
                    Representation = AdaptRepresentationInstances.dtPersonRole.ToModelRepresentation(),
                    Value = AdaptRepresentations.dtiPersonRoleOperator.ToModelEnumMember()
                },
                PersonId = MapPerson(@operator, catalog)
            };

            // Once the role is in the catalog, a later FindExistingPersonRole call for this
            // operator finds it.
            catalog.AddToCollection(personRole);
            return personRole;
        }

        private int MapPerson(Operator @operator, Catalog catalog)
        {
            var person = _personMapper.Map(@operator, catalog);
            // When the person mapper returns null, PersonId is set to 0.
            return person != null ? person.Id.ReferenceId : 0;
        }

        private PersonRole FindExistingPersonRole(Operator @operator, Catalog catalog)
        {
            var matchingPerson = catalog.FindBy<Person>(soylentGreen => soylentGreen.FirstOrDefault(s => s.Id.FindRallaRiaId() == @operator.Id));
            if (matchingPerson == null) return null;

            // This returns the first role whose PersonId equals the person's ReferenceId, whatever
            // its Role value is.
            return catalog.FindBy<PersonRole>(roles => roles.FirstOrDefault(r => r.PersonId == matchingPerson.Id.ReferenceId));
        }
    }
}
