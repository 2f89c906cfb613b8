/*
 * Builds a new WorkingData that copies the values of an existing one but starts with an empty
 * WorkingElements list. The copy keeps the source Id, which lets the merge updaters match it
 * against the primary working function and link it to the new working elements later.
 * Reference-typed values such as Properties and Stream are assigned directly rather than rebuilt
 * here.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Generates a copy of the given working data
    /// </summary>
    public class MergedWorkingDataMapper : IMergedWorkingDataMapper
    {
        public WorkingData Map(WorkingData workingData)
        {
            // A null input gives null, so callers mapping a list may get null entries back.
            if (workingData == null)
            {
                return null;
            }

            // WorkingElements starts empty; links to elements are added later, not copied from the
            // source.
            var newWorkingData = new WorkingData
            {
                AppliedLatency = workingData.AppliedLatency,
                Active = workingData.Active,
                CalibrationDataId = workingData.CalibrationDataId,
                Ddi = workingData.Ddi,
                ExpectedLatency = workingData.ExpectedLatency,
                HasData = workingData.HasData,
                Id = workingData.Id,
                IsControllable = workingData.IsControllable,
                IsProductData = workingData.IsProductData,
                LastModified = workingData.LastModified,
                Name = workingData.Name,
                OffSet = workingData.OffSet,
                Properties = workingData.Properties,
                Representation = workingData.Representation,
                SampleRate = workingData.SampleRate,
                ScaleFactor = workingData.ScaleFactor,
                SourceNode = workingData.SourceNode,
                Turnout = workingData.Turnout,
                Uom = workingData.Uom,
                Stream = workingData.Stream,
                WorkingElements = new List<WorkingElement>(),
            };

            return newWorkingData;
        }
    }
}
