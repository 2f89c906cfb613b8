/*
 * Builds the import-side list of OpEquipmentDataUse for a working function, where each entry pairs
 * one WorkingData with the WorkingElements that use it. When protobuf entries are present, the ids
 * in each entry are resolved against the working function's WorkingData and WorkingElements. When
 * the list is null or empty, the pairs are instead inferred from the working function by checking
 * each element's own WorkingData collection. Ids that match nothing resolve to null or are
 * dropped.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using ObjectModel.Log;
    using System.Collections.Generic;
    using System.Linq;
    using ProtoOpEquipmentDataUse = CardModel.Models.Protobuf.session.OpEquipmentDataUse;
    using OpEquipmentDataUse = ObjectModel.Log.OpEquipmentDataUse;

    /// <summary>
    /// Maps protobuf OpEquipmentDataUse entries to a list of ObjectModel.Log.OpEquipmentDataUse.
    /// </summary>
    /// <seealso cref="RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.IEquipmentDataUseMapper" />
    public class EquipmentDataUseMapper : IEquipmentDataUseMapper
    {
        /// <summary>
        /// maps the specified equipment data uses.
        /// </summary>
        /// <param name="equipmentDataUses">The equipment data uses.</param>
        /// <param name="workingFunction">The working function.</param>
        /// <returns>System.Collections.Generic.List&lt;ObjectModel.Log.OpEquipmentDataUse&gt;.</returns>
        public List<OpEquipmentDataUse> Map(
            List<ProtoOpEquipmentDataUse> equipmentDataUses,
            WorkingFunction workingFunction)
        {
            // Null and empty lists are treated alike and both switch to inference, so an empty
            // protobuf list does not by itself produce an empty result.
            if (equipmentDataUses == null || equipmentDataUses.Any() == false)
            {
                return InferDataUsesFromWorkingFunction(workingFunction);
            }

            return equipmentDataUses.Select(
                x => this.Map(x, workingFunction)).ToList();
        }

        private List<OpEquipmentDataUse> InferDataUsesFromWorkingFunction(WorkingFunction workingFunction)
        {
            // Returns an empty list when the working function or either of its collections is
            // null, so callers get a list rather than null.
            if (workingFunction?.WorkingData == null || workingFunction.WorkingElements == null)
            {
                return new List<OpEquipmentDataUse>();
            }

            return workingFunction.WorkingData.Select(
                    wd => InferDataUses(wd, workingFunction.WorkingElements))
                .ToList();
        }

        private OpEquipmentDataUse InferDataUses(
            WorkingData wd,
            IEnumerable<WorkingElement> workingElements)
        {
            // WorkingElements is a deferred Where query, evaluated each time it is enumerated. For
            // example, with element A using data 1 and 2 and element B using data 2, data 2 pairs
            // with A and B, and data 1 with A alone.
            return new OpEquipmentDataUse
            {
                WorkingData = wd,
                WorkingElements = workingElements.Where(
                    e => e.WorkingData.Contains(wd))
            };
        }

        private OpEquipmentDataUse Map(
            ProtoOpEquipmentDataUse equipmentDataUse,
            WorkingFunction workingFunction)
        {
            return new OpEquipmentDataUse
            {
                WorkingData = FindWorkingData(
                    equipmentDataUse.product_working_data_id, workingFunction),

                WorkingElements = FindWorkingElements(
                    equipmentDataUse.working_element_id, workingFunction)
            };
        }

        private IEnumerable<WorkingElement> FindWorkingElements(
            IEnumerable<uint> workingElementId,
            WorkingFunction workingFunction)
        {
            // This is also lazy: unknown ids are filtered out, and SingleOrDefault throws
            // InvalidOperationException on enumeration if two elements share an id. For example,
            // ids [5, 9] with only element 5 present yield [element 5].
            return workingElementId
                .Select(
                    u => workingFunction.WorkingElements.SingleOrDefault(
                        x => x.Id == u))
                .Where(x => x != null);
        }

        private WorkingData FindWorkingData(
            uint? productWorkingDataId,
            WorkingFunction workingFunction)
        {
            // A null id gives null without touching workingFunction; a non-null id with no match
            // also gives null.
            return productWorkingDataId.HasValue
                ? workingFunction.WorkingData.SingleOrDefault(
                    x => x.Id == productWorkingDataId)
                : null;
        }
    }
}
