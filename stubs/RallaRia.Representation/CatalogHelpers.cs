// Stand-in: the helpers that fill the representation catalogue of Catalog.cs.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.Representation.RepresentationSystem
{
    public static partial class RepresentationInstanceList
    {
        private static List<Representation> _all;

        static RepresentationInstanceList()
        {
            // Members are declared in DefinedTypeEnumerationInstanceList; load them with their representations.
            RuntimeHelpers.RunClassConstructor(typeof(DefinedTypeEnumerationInstanceList).TypeHandle);
        }

        internal static IEnumerable<Representation> All => _all;

        private static VariableRepresentation V(string domainId, int domainTag, params string[] defaultUnits)
        {
            var representation = new VariableRepresentation { DomainId = domainId, DomainTag = domainTag, Name = domainId.Substring(2), Description = domainId.Substring(2) };
            foreach (var code in defaultUnits)
            {
                representation.UnitOfMeasureDefaults.Add(new UnitOfMeasurePreference(UnitSystemManager.Instance.UnitOfMeasures[code]));
            }
            representation.UnitType = representation.UnitOfMeasureDefaults[0].UnitOfMeasure.UnitType;
            return Register(representation);
        }

        private static DefinedRepresentation D(string domainId, int domainTag) =>
            Register(new DefinedRepresentation { DomainId = domainId, DomainTag = domainTag, Name = domainId.Substring(2), Description = domainId.Substring(2) });

        internal static EnumerationMember M(DefinedRepresentation representation, string domainId, int domainTag)
        {
            var member = new EnumerationMember { DomainId = domainId, DomainTag = domainTag, Name = domainId.Substring(3), Description = domainId.Substring(3), Representation = representation };
            representation.EnumerationMembers.Add(member);
            return member;
        }

        private static T Register<T>(T representation) where T : Representation
        {
            (_all ?? (_all = new List<Representation>())).Add(representation);
            return representation;
        }
    }
}

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>Representation numbers as a type; callers only pass its values on as DomainTags.</summary>
    public enum RepresentationList
    {
    }
}
