/*
 * Derives a CDF OperationType from a protobuf working function type and the working data recorded
 * with it. Some functions map directly. For planting, harvesting, fertilizing and crop protection,
 * the representations in the working data refine the result, for example by mass or by volume. The
 * private helpers test the working data against one representation or against representation
 * groups looked up from RepresentationGroups.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions
{
    public static class WorkingFunctionTypeExtensions
    {
        /// <summary>
        /// A null working function gives Undefined. A null or empty working data sequence gives the
        /// plain or default operation for its function. Unlisted enum values give Unrecognized
        /// rather than throwing.
        /// </summary>
        public static OperationType ToCdf(this EWorkingFunctionType? workingFunctionType, IEnumerable<WorkingData> workingDatas)
        {
            if (!workingFunctionType.HasValue)
            {
                return OperationType.Undefined;
            }

            // Materialised once so the repeated Any checks below do not re-enumerate the caller's
            // sequence. A null sequence stays null and is tested before any helper is called.
            var workingDataList = workingDatas?.ToList();

            switch (workingFunctionType.GetValueOrDefault())
            {
                case EWorkingFunctionType.WF_UNDEFINED:
                    return OperationType.Undefined;
                case EWorkingFunctionType.WF_MOWING:
                    return OperationType.HayHarvesting;
                case EWorkingFunctionType.WF_SWATHING:
                    return OperationType.HayHarvestingDryingSwathing;
                case EWorkingFunctionType.WF_DATA_COLLECTION:
                    return OperationType.Monitoring;
                case EWorkingFunctionType.WF_PLANTING:
                    // Without working data the result is generic Seeding. Otherwise, any
                    // representation in the seeding-mass group gives SeedingByMass, and anything
                    // else gives SeedingByVolume.
                    return workingDataList == null || !workingDataList.Any()
                        ? OperationType.Seeding
                        : HasSeedingByMassRepresentation(workingDataList)
                            ? OperationType.SeedingByMass
                            : OperationType.SeedingByVolume;
                // The checks below run in a fixed order and the first match wins. For example,
                // data holding both a combine representation and a cotton representation yields
                // HarvestingByMass, so reordering them changes results.
                case EWorkingFunctionType.WF_HARVESTING:
                    if (workingDataList == null || !workingDataList.Any())
                    {
                        return OperationType.HarvestingByMass;
                    }

                    if (HasHarvestCombineRepresentation(workingDataList))
                    {
                        return OperationType.HarvestingByMass;
                    }

                    if (HasHarvestCottonRepresentation(workingDataList))
                    {
                        return OperationType.CottonHarvestingPhDoc;
                    }

                    if (HasHarvestSpfhRepresentation(workingDataList))
                    {
                        return OperationType.FlakeSizeHarvestingPhDoc;
                    }

                    if (HasHarvestBalingRepresentation(workingDataList))
                    {
                        return OperationType.HayHarvestingPhDoc;
                    }

                    if (HasHarvestSugarRepresentation(workingDataList))
                    {
                        return OperationType.SugarHarvestingPhDoc;
                    }

                    if (HasHarvestYieldRawRepresentation(workingDataList))
                    {
                        return OperationType.YieldHarvestingPhDoc;
                    }

                    // Reached when the data matches none of the harvest groups.
                    return OperationType.Harvesting;
                case EWorkingFunctionType.WF_FERTILIZING:
                case EWorkingFunctionType.WF_CROP_PROTECTION:
                    // Volume-per-distance data is checked before mass data, so a list containing
                    // it yields Applying even if mass representations are also present. Otherwise,
                    // any mass representation gives ApplyingByMass, and the rest give
                    // ApplyingByVolume.
                    return workingDataList == null || !workingDataList.Any() || HasApplicationVolumeByDistance(workingDataList)
                        ? OperationType.Applying
                        : HasApplicationByMassRepresentation(workingDataList)
                            ? OperationType.ApplyingByMass
                            : OperationType.ApplyingByVolume;
                case EWorkingFunctionType.WF_TILLAGE:
                    return OperationType.Tillage;
                case EWorkingFunctionType.WF_FORAGE_HARVESTING:
                    return OperationType.FlakeSizeHarvestingPhDoc;
            }

            return OperationType.Unrecognized;
        }

        /// <summary>
        /// Matches one specific representation instance by equality, not by group membership.
        /// </summary>
        private static bool HasApplicationVolumeByDistance(List<WorkingData> workingDatas)
        {
            return workingDatas.Any(x => x.Representation == RepresentationInstanceList.vrAppRateVolumePerDistanceMeasured);
        }

        /// <summary>
        /// Like the cotton, combine, yield-raw, seeding and application helpers, this fetches the
        /// group on each call. It is true when any single working data's Representation is
        /// contained in the group's representations.
        /// </summary>
        private static bool HasHarvestSugarRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestSugar.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        private static bool HasHarvestYieldRawRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestYieldRaw.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        /// <summary>
        /// True only when some working data is in the SPFH group and no working data at all has the
        /// flake index DomainId. The inner All scans the whole list for each candidate element.
        /// </summary>
        private static bool HasHarvestSpfhRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestSPFH.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation)
                                  && workingDatas.All(y => y.Representation.DomainId != RepresentationInstanceList.vrFlakeIndex.DomainId));
        }

        /// <summary>
        /// Unlike the Any-based helpers, every representation in the baling group must be matched
        /// by DomainId in some working data. If the group has no representations, All returns true.
        /// </summary>
        private static bool HasHarvestBalingRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestBaling.RepresentationGroupList);
            return massGroup.Representations.All(r => workingDatas.Any(w => w.Representation.DomainId == r.DomainId));
        }

        private static bool HasHarvestMowingRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(
                RepresentationGroupInstanceList.rgHarvestMowing.RepresentationGroupList);
            return massGroup.Representations.All(r => workingDatas.Any(w => w.Representation.DomainId == r.DomainId));
        }

        private static bool HasHarvestSwathingRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestSwathing.RepresentationGroupList);
            return massGroup.Representations.All(r => workingDatas.Any(w => w.Representation.DomainId == r.DomainId));
        }

        /// <summary>
        /// Checked after the combine test, so it decides the result only when no combine
        /// representation is present.
        /// </summary>
        private static bool HasHarvestCottonRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestCotton.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        /// <summary>
        /// Tested first among the harvest checks, so a match here takes precedence over every other
        /// harvest group.
        /// </summary>
        private static bool HasHarvestCombineRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestCombine.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        /// <summary>
        /// Membership uses the group collection's equality for representation objects, not a
        /// DomainId comparison.
        /// </summary>
        private static bool HasSeedingByMassRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgSeedingMassData.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        /// <summary>
        /// Reached only after the volume-per-distance check has failed, so it decides between
        /// ApplyingByMass and ApplyingByVolume.
        /// </summary>
        private static bool HasApplicationByMassRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgApplicationMassData.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }
    }
}
