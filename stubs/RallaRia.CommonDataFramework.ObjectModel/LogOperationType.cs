// Stand-in: the kinds of operation of the RallaRia object model log (OperationType) grouped into
// harvest, seeding, application, tillage and data collection, as the callers ask.
using System.Linq;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    public static class OperationTypeExtensions
    {
        private static readonly OperationType[] Harvest =
        {
            OperationType.Harvest, OperationType.Harvesting, OperationType.HarvestingByMass, OperationType.GrainHarvest,
            OperationType.CottonHarvest, OperationType.ForageHarvest, OperationType.HayHarvesting, OperationType.MachineHarvest,
            OperationType.YieldMonitor, OperationType.YieldHarvestingPhDoc, OperationType.CottonHarvestingPhDoc,
            OperationType.SugarHarvestingPhDoc, OperationType.FlakeSizeHarvestingPhDoc, OperationType.HayHarvestingPhDoc,
            OperationType.HayHarvestingDryingSwathing, OperationType.Baling, OperationType.HarvestSorting
        };

        private static readonly OperationType[] Seeding =
        {
            OperationType.Seeding, OperationType.SeedingByMass, OperationType.SeedingByVolume, OperationType.Planting,
            OperationType.Plant, OperationType.Sowing
        };

        private static readonly OperationType[] Application =
        {
            OperationType.Applying, OperationType.ApplyingByMass, OperationType.ApplyingByVolume, OperationType.Spraying,
            OperationType.Spreading, OperationType.Fertilizing, OperationType.MassSpread, OperationType.VolumeSpread
        };

        private static readonly OperationType[] Tillage =
        {
            OperationType.Tillage, OperationType.Cultivation, OperationType.Bedding, OperationType.Aerating
        };

        private static readonly OperationType[] DataCollection =
        {
            OperationType.DataCollection, OperationType.Monitoring, OperationType.Scouting, OperationType.SoilSampling,
            OperationType.TissueSampling
        };

        public static bool IsHarvestOp(this OperationType operationType) => Harvest.Contains(operationType);

        /// <summary>Harvests by a self-propelled forage harvester.</summary>
        public static bool IsHarvestSPFHOp(this OperationType operationType) =>
            operationType == OperationType.ForageHarvest || operationType == OperationType.FlakeSizeHarvestingPhDoc;

        /// <summary>The forage operation that names the crop's flake size.</summary>
        public static bool IsSPFHSpecifier(this OperationType operationType) => operationType == OperationType.FlakeSizeHarvestingPhDoc;

        public static bool IsSeedingOp(this OperationType operationType) => Seeding.Contains(operationType);
        public static bool IsApplicationOp(this OperationType operationType) => Application.Contains(operationType);
        public static bool IsTillageOp(this OperationType operationType) => Tillage.Contains(operationType);
        public static bool IsDataCollection(this OperationType operationType) => DataCollection.Contains(operationType);

        public static bool IsOtherOp(this OperationType operationType) =>
            !operationType.IsHarvestOp() && !operationType.IsSeedingOp() && !operationType.IsApplicationOp() &&
            !operationType.IsTillageOp() && !operationType.IsDataCollection();
    }
}
