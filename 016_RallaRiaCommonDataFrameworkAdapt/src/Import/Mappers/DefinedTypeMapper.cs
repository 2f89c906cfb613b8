/*
 * Turns an ADAPT enumerated value into a DefinedTypeValue keyed by the domain id that the injected
 * representation mapper assigns to its representation.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using AdaptMapper.Import.Representation;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using RallaRia.Representation.RepresentationSystem;

    public class DefinedTypeMapper : IDefinedTypeMapper
    {
        private readonly IRepresentationMapper _representationMapper;

        public DefinedTypeMapper()
            : this(new RepresentationMapper())
        {
        }

        public DefinedTypeMapper(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        public DefinedTypeValue Map(RepresentationValue value)
        {
            // The as cast makes any representation value that is not an EnumeratedValue map to
            // null.
            return Map(value as EnumeratedValue);
        }

        public DefinedTypeValue Map(EnumeratedValue enumeratedValue)
        {
            if (enumeratedValue == null)
            {
                return null;
            }

            var mappedRepresentation = _representationMapper.Map(enumeratedValue.Representation);
            // A missing inner value yields an empty string rather than null, so the
            // DefinedTypeValue always receives a string.
            var mappedValue = enumeratedValue.Value != null ? enumeratedValue.Value.Value : string.Empty;

            return new DefinedTypeValue(mappedRepresentation.DomainId, mappedValue);
        }
    }
}
