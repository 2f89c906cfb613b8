/*
 * Converts a source variable number into an ADAPT numeric representation value. It maps the
 * representation and wraps the source value in a unit of measure whose code is the source unit's
 * domain id.
 */
using System.Collections.Concurrent;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Representation;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class NumericRepresentationValueMapper : INumericRepresentationValueMapper
    {
        private readonly IRepresentationMapper _representationMapper;
        /// <summary>
        /// This field is static, so one cache is shared by every instance and thread, holding one
        /// unit object per domain id code.
        /// </summary>
        private static readonly ConcurrentDictionary<string, UnitOfMeasure> UnitCache = new ConcurrentDictionary<string, UnitOfMeasure>();

        public NumericRepresentationValueMapper()
            : this(new RepresentationMapper())
        {
        }

        public NumericRepresentationValueMapper(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        public NumericRepresentationValue Map(VariableNumber varNumber)
        {
            if (varNumber == null)
            {
                return null;
            }

            var representation = _representationMapper.Map(varNumber.Representation);
            var domainId = varNumber.SourceUnitOfMeasure.DomainID;
            UnitOfMeasure unitOfMeasure;
            // If two threads miss at once, each builds its own unit and only the first TryAdd is
            // kept, so the other call uses an uncached instance with the same code.
            if (!UnitCache.TryGetValue(domainId, out unitOfMeasure))
            {
                unitOfMeasure = new UnitOfMeasure { Code = domainId };
                UnitCache.TryAdd(domainId, unitOfMeasure);
            }

            var numericValue = new NumericValue(unitOfMeasure, varNumber.SourceValue);
            return new NumericRepresentationValue(representation, numericValue) { UserProvidedUnitOfMeasure = unitOfMeasure };
        }
    }
}
