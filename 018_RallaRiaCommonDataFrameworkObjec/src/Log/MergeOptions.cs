/*
 * Holds the inputs for the options-based merge in WorkingFunctionMerger: the working functions to
 * take working data from, and the representations whose working data should be copied.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    using Representation = RallaRia.Representation.RepresentationSystem.Representation;

    public class MergeOptions
    {
        /// <summary>
        /// A shared, mutable list that callers can assign to RepresentationsToCopy, which starts
        /// out null and is not filled in automatically.
        /// </summary>
        public static List<Representation> DefaultRepresentationsToCopy = new List<Representation>()
        {
            RepresentationInstanceList.vrWindSpeed,
            RepresentationInstanceList.dtWindDirection,
            RepresentationInstanceList.vrAirTemperature,
            RepresentationInstanceList.vrDeltaTime,
            RepresentationInstanceList.vrDeltaTV2,
            RepresentationInstanceList.vrRelativeHumidity,
            RepresentationInstanceList.vrSoilTemperature,
            RepresentationInstanceList.dtSoilMoisture,
            RepresentationInstanceList.dtSkyCondition,
            RepresentationInstanceList.vrGrainTankFillLevelPercentage,
            RepresentationInstanceList.vrFuelRatePerHour
        };

        public List<WorkingFunction> DataCollectionWorkingFunctions { get; set; }

        /// <summary>
        /// The merger compares these to each working data's representation by DomainId only. When
        /// this is null or empty, the primary working function is returned unchanged.
        /// </summary>
        public List<Representation> RepresentationsToCopy { get; set; }
    }
}
