/*
 * Converts ADAPT persons into Operators. The Id goes through FindRallaRiaId, the name comes from
 * GetName and the license comes from the context item whose Code is "License".
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Person = AgGateway.ADAPT.ApplicationDataModel.Logistics.Person;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class OperatorMapper : IOperatorMapper
    {
        public List<Operator> Map(List<Person> persons)
        {
            // A null list gives an empty list, while null persons inside a list map to null
            // entries.
            if (persons == null)
            {
                return new List<Operator>();
            }
            return persons.Select(Map).ToList();
        }

        public Operator Map(Person person)
        {
            if (person == null)
            {
                return null;
            }
            var @operator = new Operator {
                Id = person.Id.FindRallaRiaId(),
                Name = GetName(person),
                License = GetLicense(person.ContextItems),
            };
            return @operator;
        }

        private string GetLicense(List<ContextItem> contextItems)
        {
            // Returns null when no item has that code; if several do, the first match wins.
            return contextItems.FirstOrDefault(x => x.Code == "License")?.Value;
        }

        private static string GetName(Person person)
        {
            if (string.IsNullOrEmpty(person.CombinedName))
            {
                // With no CombinedName the parts are joined by spaces. A missing middle name
                // leaves a double space that Replace collapses, so FirstName "A", MiddleName null
                // and LastName "B" become "A B".
                return $"{person.FirstName} {person.MiddleName} {person.LastName}".Replace("  ", " ").Trim();
            }
            return person.CombinedName;
        }
    }
}
