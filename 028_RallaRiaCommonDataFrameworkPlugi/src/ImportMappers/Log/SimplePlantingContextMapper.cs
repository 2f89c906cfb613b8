/*
 * Builds the planting context from the log operations that carry product info. Each such operation
 * is mapped to a variety assignment through the injected mapper, and the distinct brands and crops
 * are derived from those assignments.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;


namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class SimplePlantingContextMapper : ISimplePlantingContextMapper
    {
        private readonly IVarietyAssignmentMapper _varietyAssignmentMapper;

        public SimplePlantingContextMapper() : this(new VarietyAssignmentMapper())
        {
        }

        public SimplePlantingContextMapper(IVarietyAssignmentMapper varietyAssignmentMapper)
        {
            _varietyAssignmentMapper = varietyAssignmentMapper;
        }

        public SimplePlantingContext Map(IList<ILogOperation> logOperations, Frame frame, OperationsContext operationsContext)
        {
            // Null operations give a null context, which the session mapper's working-element step
            // treats as nothing to do.
            if (logOperations == null)
            {
                return null;
            }

            // The list is built once so the brand and crop queries below share the same mapped
            // assignments. Null results stay in this list but are filtered out of those queries.
            var varietyAssignments = logOperations
                .Where(l => l.ProductInfoUse != null)
                .Select(l => _varietyAssignmentMapper.Map(l, frame, operationsContext))
                .ToList();

            // Brands and crops stay deferred over that list, and assignments that share an Id
            // contribute one entry; for example, two assignments with crop Id 5 yield one crop.
            var brands = varietyAssignments.Where(v => v != null)
                .Select(v => v.Brand)
                .Where(b => b != null)
                .DistinctBy(b => b.Id);

            var crops = varietyAssignments.Where(v => v != null)
                .Select(v => v.Crop)
                .Where(c => c != null)
                .DistinctBy(c => c.Id);

            return new SimplePlantingContext
            {
                VarietyAssignments = varietyAssignments,
                Brands = brands,
                Crops = crops
            };
        }
    }
}
