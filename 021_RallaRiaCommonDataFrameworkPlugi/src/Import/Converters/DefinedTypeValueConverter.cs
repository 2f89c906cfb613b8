/*
 * Turns a numeric value read for an enumerated (defined) representation into a DefinedTypeValue by
 * finding the matching enumeration member.
 */
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters
{
    public static class DefinedTypeValueConverter
    {
        /// <summary>
        /// Returns null when the representation is not a DefinedRepresentation or no member
        /// matches. The value is first truncated to a long and matched against DomainTag. Only if
        /// that fails is it truncated to int and used as a zero-based position, so 2.7 first looks
        /// for DomainTag 2, then takes the third member. SingleOrDefault throws if two members
        /// share the tag.
        /// </summary>
        public static DefinedTypeValue Convert(global::RallaRia.Representation.RepresentationSystem.Representation representation, double value)
        {
            var definedRepresentation = representation as DefinedRepresentation;
            if (definedRepresentation == null)
            {
                return null;
            }

            var enumerationMemberTag = (long)value;

            var enumerationMember = definedRepresentation.EnumerationMembers.SingleOrDefault(e => e.DomainTag == enumerationMemberTag);
            if (enumerationMember == null)
            {
                enumerationMember = TryGetEnumerationMember(definedRepresentation.EnumerationMembers, (int)value);
            }      

            return enumerationMember != null ? new DefinedTypeValue(definedRepresentation, enumerationMember) : null;
        }

        private static EnumerationMember TryGetEnumerationMember(RepresentationCollection<EnumerationMember> enumerationMembers, int value)
        {
            // Positions outside 0..Count-1 return null rather than letting ElementAt throw.
            if (enumerationMembers.Count <= value  || value < 0)
            {
                return null;
            }

            return enumerationMembers.ElementAt(value);
        }
    }
}
