/*
 * Describes a single recorded task as read-only data. It carries the start time, the operation and
 * crop, the vehicle, operator, implement and tag, each given by name and SUID, and work,
 * out-of-work and roading totals. It also links to the field, linked datasets and extra
 * properties. BuildSiteVDataset is the only member that changes state, since it can add to
 * DatasetCollection, and GetAdditionalInterface exposes further interfaces by type.
 */
using System;
using System.Threading.Tasks;

namespace BelviTia
{
    public interface ICNHV2Task
    {
        [System.ComponentModel.Description("Task Start Time")]
        DateTime TaskStartTime { get; }

        [System.ComponentModel.Description("Operation Type")]
        CNHV2OperationType OperationType { get; }

        [System.ComponentModel.Description("Operation Name")]
        String OperationName { get; }

        [System.ComponentModel.Description("Operation Instances")]
        Int32 OperationInstance { get; }

        [System.ComponentModel.Description("Crop ID")]
        Int32 CropID { get; }

        [System.ComponentModel.Description("Vehicle Name")]
        String VehicleName { get; }

        [System.ComponentModel.Description("Vehicle SUID")]
        String VehicleSUID { get; }

        [System.ComponentModel.Description("Operator Name")]
        String OperatorName { get; }

        [System.ComponentModel.Description("Operator SUID")]
        String OperatorSUID { get; }

        [System.ComponentModel.Description("Implement Name")]
        String ImplementName { get; }

        [System.ComponentModel.Description("Implement SUID")]
        String ImplementSUID { get; }

        [System.ComponentModel.Description("Tag Name")]
        String TagName { get; }

        [System.ComponentModel.Description("Tag SUID")]
        String TagSUID { get; }

        /// <summary>
        /// The sample counts split the task into in-work and out-of-work samples.
        /// </summary>
        [System.ComponentModel.Description("In Work Sample Count")]
        Int32 InWorkSampleCount { get; }

        [System.ComponentModel.Description("Out Of Work Sample Count")]
        Int32 OutOfWorkSampleCount { get; }

        /// <summary>
        /// Unlike the other time totals, this one's description gives no unit.
        /// </summary>
        [System.ComponentModel.Description("In Work Time")]
        Int32 InWorkTime { get; }

        [System.ComponentModel.Description("Total Out of Work Time in seconds")]
        Int32 OutOfWorkTime { get; }

        [System.ComponentModel.Description("Total Roading Time in seconds")]
        Int32 RoadingTime { get; }

        /// <summary>
        /// The three distances split the total travel into in-work, out-of-work and roading parts,
        /// each in metres.
        /// </summary>
        [System.ComponentModel.Description("Total In Work Distance in meters")]
        Double InWorkDistance { get; }

        [System.ComponentModel.Description("Total Out of Work Distance in meters")]
        Double OutOfWorkDistance { get; }

        [System.ComponentModel.Description("Total Roading Distance in meters")]
        Double RoadingDistance { get; }

        [System.ComponentModel.Description("Total Area covered by this Task in m^2")]
        Double AreaSummary { get; }

        /// <summary>
        /// This time is unsigned, unlike the signed Int32 time totals above.
        /// </summary>
        [System.ComponentModel.Description("Total guidance engaged time in seconds")]
        UInt32 GuidanceEngagedTime { get; }

        [System.ComponentModel.Description("Total guidance engaged area for this Task in m^2")]
        Double GuidanceEngagedArea { get; }

        [System.ComponentModel.Description("Task Name")]
        string Name { get; }

        [System.ComponentModel.Description("Task SUID")]
        string SUID { get; }

        [System.ComponentModel.Description("Field")]
        ICNHV2Field Field { get; }

        [System.ComponentModel.Description("Collection of datasets linked to this task, if any")]
        ICNHV2DatasetColl DatasetCollection { get; }

        [System.ComponentModel.Description("Collection of additional task properties, if any")]
        ICNHV2PropertyColl AdditionalProperties { get; }

        /// <summary>
        /// The value of this flag decides whether BuildSiteVDataset adds anything.
        /// </summary>
        [System.ComponentModel.Description("Has Spatial Data")]
        bool HasSpatialData { get; }

        [System.ComponentModel.Description("Task File Hash")]
        string FileHash { get; }

        /// <summary>
        /// By its description this adds to DatasetCollection only when HasSpatialData is true, so
        /// that collection can hold more datasets after the call.
        /// </summary>
        [System.ComponentModel.Description("Builds a Site.V dataset and adds it to the dataset collection if HasSpatialData is true")]
        void BuildSiteVDataset();

        /// <summary>
        /// The result is typed object, so the caller casts it to the interface that matches
        /// interface_type.
        /// </summary>
        [System.ComponentModel.Description("method GetAdditionalInterface")]
        object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type);
    }
}
