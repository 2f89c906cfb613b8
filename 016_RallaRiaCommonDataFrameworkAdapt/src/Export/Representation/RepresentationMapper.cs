/*
 * Converts representation definitions into ADAPT numeric and enumerated representations and caches
 * each result by DomainTag in two static concurrent dictionaries, which every instance and thread
 * shares. A numeric mapping checks the cache first, then handles harvest wet mass flow as a fixed
 * case, and otherwise renames the DomainId by its suffix and checks the new id against the ADAPT
 * representation list to set the code source. An enumerated mapping copies its fields unchanged.
 */
using System.Collections.Concurrent;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;
using AdaptRepresentationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList;
using RepresentationManager = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationManager;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Representation
{
    public class RepresentationMapper : IRepresentationMapper
    {
        /// <summary>
        /// The key is DomainTag, not DomainId. Entries are never removed, so the first mapping
        /// stored for a tag is returned for the rest of the process.
        /// </summary>
        private static readonly ConcurrentDictionary<long, NumericRepresentation> CdfTagToAdaptNumericRepresentation
            = new ConcurrentDictionary<long, NumericRepresentation>();
        private static readonly ConcurrentDictionary<long, EnumeratedRepresentation> CdfTagToAdaptEnumeratedRepresentation
            = new ConcurrentDictionary<long, EnumeratedRepresentation>();

        public NumericRepresentation Map(VariableRepresentation representation)
        {
            if (representation == null)
            {
                return null;
            }
            if (CdfTagToAdaptNumericRepresentation.TryGetValue(representation.DomainTag, out var adaptRepresentation))
            {
                return adaptRepresentation;
            }
            // Harvest wet mass flow takes the ADAPT yield wet mass flow code and description.
            // CodeSource keeps its default here.
            if (representation.DomainId == RepresentationInstanceList.vrHarvestWetMassFlow.DomainId)
            {
                var nr = new NumericRepresentation
                {
                    Code = AdaptRepresentationInstanceList.vrYieldWetMassFlow.DomainId,
                    Description = AdaptRepresentationInstanceList.vrYieldWetMassFlow.Description
                };
                CdfTagToAdaptNumericRepresentation.TryAdd(representation.DomainTag, nr);
                return nr;
            }

            var newDomainId = representation.DomainId;
            // Only one suffix rule applies, tried in this order. Replace changes every occurrence
            // of the word, not just the trailing one. A DomainId ending in Measured or Metered
            // ends in Actual instead, and one ending in Control ends in SetPoint.
            if (newDomainId.EndsWith("Measured", System.StringComparison.Ordinal))
            {
                newDomainId = representation.DomainId.Replace("Measured", "Actual");
            }
            else if (newDomainId.EndsWith("Metered", System.StringComparison.Ordinal))
            {
                newDomainId = representation.DomainId.Replace("Metered", "Actual");
            }
            else if (newDomainId.EndsWith("Control", System.StringComparison.Ordinal))
            {
                newDomainId = representation.DomainId.Replace("Control", "SetPoint");
            }

            // The lookup uses the renamed id, not the original. A null result sets CodeSource to
            // Unknown instead of ADAPT, and Code still carries the renamed id.
            var adaptRepresentationInList
                = RepresentationManager.Instance.Representations[newDomainId];
            var newRepresentation = new NumericRepresentation
            {
                Code = newDomainId,
                Description = representation.Description,
                CodeSource = adaptRepresentationInList != null ? RepresentationCodeSourceEnum.ADAPT : RepresentationCodeSourceEnum.Unknown
            };
            // TryAdd leaves any entry already stored for this tag in place.
            CdfTagToAdaptNumericRepresentation.TryAdd(representation.DomainTag, newRepresentation);
            return newRepresentation;
        }

        public EnumeratedRepresentation Map(DefinedRepresentation representation)
        {
            if (representation == null)
            {
                return null;
            }
            // This cache is separate from the numeric one, so one tag can have both a numeric and
            // an enumerated result.
            if (CdfTagToAdaptEnumeratedRepresentation.TryGetValue(representation.DomainTag, out var adaptRepresentation))
            {
                return adaptRepresentation;
            }
            var r = new EnumeratedRepresentation
            {
                Code = representation.DomainId,
                Description = representation.Description
            };
            CdfTagToAdaptEnumeratedRepresentation.TryAdd(representation.DomainTag, r);
            return r;
        }
    }
}
