/*
 * Works out the Common Data Framework log operation type from an ADAPT operation type and the
 * working data recorded with it. Convert first gathers the non-null representations from the
 * working data. Some ADAPT types map directly. For sowing and planting, harvesting, and
 * fertilizing or crop protection, it then checks whether any representation belongs to set
 * representation groups, in a fixed priority order, to choose a more specific type.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.Representation.RepresentationSystem;
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using CdfLog = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
	/// <summary>
	/// Converter class for Operation Type
	/// </summary>
	public class OperationTypeConverter : IOperationTypeConverter
	{
		/// <summary>
		/// workingDatas must not be null, because the LINQ Where call on it throws. An empty list
		/// is fine and leads each group check to its general fallback.
		/// </summary>
		public CdfLog.OperationType Convert(ADM.Common.OperationTypeEnum operationType, List<CdfLog.WorkingData> workingDatas)
        {
            // Built before any branch, even for types that never read it. Entries without a
            // Representation are dropped so the IsMember checks below never get null.
            var reps = workingDatas.Where(x => x.Representation != null).Select(x => x.Representation).ToList();

            if (operationType == ADM.Common.OperationTypeEnum.ForageHarvesting)
            {
                return CdfLog.OperationType.ForageHarvest;
            }

            if (operationType == ADM.Common.OperationTypeEnum.Tillage)
            {
                return CdfLog.OperationType.Tillage;
            }

            // ADAPT Unknown maps to None. This is not the CdfLog Unknown that ends the method for
            // ADAPT values not handled here.
            if (operationType == ADM.Common.OperationTypeEnum.Unknown)
            {
                return CdfLog.OperationType.None;
            }

            if (operationType == ADM.Common.OperationTypeEnum.SowingAndPlanting)
            {
                // Checked before the seeds group, so data holding both seeding-mass and
                // seeding-seeds representations gives Planting, not Plant.
                if (reps.Any(x => RepresentationGroupInstanceList.rgSeedingMassData.IsMember(x))) //SeedMass
                {
                    return CdfLog.OperationType.Planting;
                }

                if (reps.Any(x => RepresentationGroupInstanceList.rgSeedingSeedsData.IsMember(x))) //SeedPopulation
                {
                    //SeedPopulation Operation type added in Adaptmapper 3.0.1. 
                    return CdfLog.OperationType.Plant;
                }

                // Sowing is the result when neither seeding group is present, including when reps
                // is empty.
                return CdfLog.OperationType.Sowing;
            }

            if (operationType == ADM.Common.OperationTypeEnum.Harvesting)
            {
                // Harvest groups are tested in the order cotton, combine, sugar, raw yield,
                // baling. With both cotton and combine representations present, the result is
                // CottonHarvest.
                if (reps.Any(x => RepresentationGroupInstanceList.rgHarvestCotton.IsMember(x)))
                {
                    return CdfLog.OperationType.CottonHarvest;
                }

                if (reps.Any(x => RepresentationGroupInstanceList.rgHarvestCombine.IsMember(x)))
                {
                    return CdfLog.OperationType.GrainHarvest;
                }

                if (reps.Any(x => RepresentationGroupInstanceList.rgHarvestSugar.IsMember(x)))
                {
                    return CdfLog.OperationType.MachineHarvest;
                }

                if (reps.Any(x => RepresentationGroupInstanceList.rgHarvestYieldRaw.IsMember(x))) //this has been deprecated. We ususally get HarvestCombine
                {
                    return CdfLog.OperationType.YieldMonitor;
                }

                if (reps.Any(x => RepresentationGroupInstanceList.rgHarvestBaling.IsMember(x)))
                {
                    return CdfLog.OperationType.Baling;
                }

                // Used when no harvest group matches, such as harvest working data that carries
                // only unrelated representations.
                return CdfLog.OperationType.Harvest;
            }

            // Fertilizing and CropProtection share one path, so the output alone cannot show which
            // of the two came in.
            if (operationType == ADM.Common.OperationTypeEnum.Fertilizing || operationType == ADM.Common.OperationTypeEnum.CropProtection)
            {
                // Mass data wins over volume data when both are present.
                if (reps.Any(x => RepresentationGroupInstanceList.rgApplicationMassData.IsMember(x)))
                {
                    return CdfLog.OperationType.MassSpread;
                }

                if (reps.Any(x => RepresentationGroupInstanceList.rgApplicationVolumeData.IsMember(x))) //added in Adaptmapper 3.0.1
                {
                    return CdfLog.OperationType.VolumeSpread;
                }

                return CdfLog.OperationType.Spreading;
            }

            if (operationType == ADM.Common.OperationTypeEnum.DataCollection)
            {
                return CdfLog.OperationType.Scouting;
            }

            // Any ADAPT operation type not tested above ends here as Unknown.
            return CdfLog.OperationType.Unknown;
        }
	}
}
