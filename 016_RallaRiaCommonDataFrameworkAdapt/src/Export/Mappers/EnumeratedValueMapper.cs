/*
 * Converts a DefinedTypeValue into an ADAPT EnumeratedValue. The representation is converted by an
 * injected representation mapper, and the enumeration member is rebuilt as a new ADAPT
 * EnumerationMember from its domain tag and domain id. A null input gives null, and a missing
 * enumeration member gives a value whose member is null.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Representation;
using RallaRia.Representation.RepresentationSystem;
using EnumeratedValue = AgGateway.ADAPT.ApplicationDataModel.Representations.EnumeratedValue;
using EnumerationMember = AgGateway.ADAPT.ApplicationDataModel.Representations.EnumerationMember;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class EnumeratedValueMapper : IEnumeratedValueMapper
    {
        private readonly IRepresentationMapper _representationMapper;

        /// <summary>
        /// Uses a new RepresentationMapper when no mapper is injected.
        /// </summary>
        public EnumeratedValueMapper() : this(new RepresentationMapper())
        {
        }

        public EnumeratedValueMapper(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        public EnumeratedValue Map(DefinedTypeValue definedTypeValue)
        {
            if (definedTypeValue == null)
            {
                return null;
            }

            // The representation is mapped even when there is no enumeration member, so the result
            // can carry a representation with a null Value.
            var representation = _representationMapper.Map(definedTypeValue.Representation);
            EnumerationMember enumeration = null;
            if (definedTypeValue.EnumerationMember != null)
            {
                // Code takes the domain tag cast to int, and Value takes the domain id.
                enumeration = new EnumerationMember()
                {
                    Code = (int)definedTypeValue.EnumerationMember.DomainTag,
                    Value = definedTypeValue.EnumerationMember.DomainId,
                };
            }

            var enumeratedValue = new EnumeratedValue()
            {
                Representation = representation,
                Value = enumeration
            };
            return enumeratedValue;
        }
    }
}
