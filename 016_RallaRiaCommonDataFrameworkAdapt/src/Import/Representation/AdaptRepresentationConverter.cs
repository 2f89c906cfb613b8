/*
 * Dispatches an ADAPT representation by its runtime type to the matching overload of the
 * representation mapper. Numeric representations become variable representations, and enumerated
 * ones become defined representations.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Representation
{
    public class AdaptRepresentationConverter : IAdaptRepresentationConverter
    {
        private readonly IRepresentationMapper _representationMapper;

        public AdaptRepresentationConverter() : this(new RepresentationMapper())
        {
        }

        public AdaptRepresentationConverter(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        public RallaRia.Representation.RepresentationSystem.Representation MapRepresentation(AgGateway.ADAPT.ApplicationDataModel.Representations.Representation representation)
        {
            // The is check fails for null, so a null input falls through both branches.
            if (representation is NumericRepresentation)
            {
                return _representationMapper.Map(representation as NumericRepresentation);
            }

            if (representation is EnumeratedRepresentation)
            {
                return _representationMapper.Map(representation as EnumeratedRepresentation);
            }

            // Null input, and any representation that is neither numeric nor enumerated, yields
            // null.
            return null;
        }
    }
}
