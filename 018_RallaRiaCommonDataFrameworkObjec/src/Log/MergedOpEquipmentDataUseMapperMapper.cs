/*
 * Turns each non-null working data of a working function into an equipment data use that pairs the
 * working data with its own working elements. The result is a deferred query, so each enumeration
 * builds new OpEquipmentDataUse objects.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Xml.Serialization;
using System.Collections;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Maps the working data of a working function to equipment data uses
    /// </summary>
    public class MergedOpEquipmentDataUseMapperMapper : IMergedOpEquipmentDataUseMapper
    {
        public IEnumerable<OpEquipmentDataUse> Map(WorkingFunction workingFunction)
        {
            // A null function or a null WorkingData collection gives an empty list, and null
            // entries are skipped rather than mapped.
            return workingFunction?.WorkingData?.Where(x => x != null)
                .Select(Map)
                ?? new List<OpEquipmentDataUse>();
        }

        private OpEquipmentDataUse Map(WorkingData workingData)
        {
            // WorkingElements is assigned straight from the working data's own property; no new
            // collection is built here.
            return new OpEquipmentDataUse
            {
                WorkingData = workingData,
                WorkingElements = workingData.WorkingElements
            };
        }
    }
}
