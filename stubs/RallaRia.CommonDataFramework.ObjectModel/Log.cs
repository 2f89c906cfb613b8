// Stand-in for the logged data of the RallaRia object model (RallaRia.CommonDataFramework.ObjectModel.Log),
// written from its callers: sessions, equipment frames, working functions, ranks, elements, logged
// data and their streams of items.
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>The logged data of one field and task: its sessions, read when asked for.</summary>
    public interface IDocumentation : IDisposable
    {
        Guid Id { get; }
        Field Field { get; set; }
        Task Task { get; set; }
        DisplayInformation DisplayInformation { get; set; }
        DocumentationProperties Properties { get; set; }
        IEnumerable<SessionContext> GetSessions();
    }

    public class DocumentationProperties
    {
        public bool IsHid { get; set; }
    }

    /// <summary>One logging session of one machine: what was worked, with what, by whom, and the logged streams.</summary>
    public class SessionContext
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public SourceType SourceType { get; set; }
        public string SourceSerialNumber { get; set; }
        public long? SourceMajorVersion { get; set; }
        public long? SourceMinorVersion { get; set; }
        public string SourceSoftwareMajorVersion { get; set; }
        public DateTime StartTime { get; set; }
        public long EndTimeDelta { get; set; }
        public int TimeInterval { get; set; }
        public long CropYear { get; set; }
        public DateTime? LastModified { get; set; }
        public string Comment { get; set; }
        public Guid? SourceNodeGuid { get; set; }
        public Guid PlannedWorkDefinitionGuid { get; set; }
        public Guid TeamWorkDefinitionGuid { get; set; }
        public Guid WorkContributionId { get; set; }
        public string ExternalWorkReferenceId { get; set; }
        public Client Client { get; set; }
        public Farm Farm { get; set; }
        public Field Field { get; set; }
        public Task Task { get; set; }
        public Job Job { get; set; }
        public Machine Machine { get; set; }
        public IEnumerable<Implement> Implements { get; set; } = new List<Implement>();
        public Operator EquipmentOperator { get; set; }
        public Producer Producer { get; set; }
        public Gin Gin { get; set; }
        public Load Load { get; set; }
        public EquipmentModel EquipmentModel { get; set; }
        public OperationsContext OperationsContext { get; set; }
        public SimplePlantingContext SimplePlantingContext { get; set; }
        public EventStream EventStream { get; set; }
        public List<Property> Properties { get; set; } = new List<Property>();
        public List<FileFixerContext> FileFixerDetails { get; set; } = new List<FileFixerContext>();
    }

    /// <summary>Who the crop was grown for, and the gin it went to (cotton).</summary>
    public class Producer : UniqueEntity
    {
    }

    public class Gin : UniqueEntity
    {
    }

    public class SimplePlantingContext
    {
        public Guid? CropId { get; set; }
        public List<VarietyAssignment> VarietyAssignments { get; set; } = new List<VarietyAssignment>();
        public IEnumerable<Setup.Brand> Brands { get; set; }
        public IEnumerable<Setup.Crop> Crops { get; set; }
    }

    /// <summary>Which variety was planted by which row units, and the colour it is shown in.</summary>
    public class VarietyAssignment
    {
        public CropVariety CropVariety { get; set; }
        public Crop Crop { get; set; }
        public Brand Brand { get; set; }
        public string Color { get; set; }
        public long ColorSpace { get; set; }
        public WorkingFunction WorkingFunction { get; set; }
        public IEnumerable<WorkingElement> RowElements { get; set; } = new List<WorkingElement>();
    }

    /// <summary>A repair a file fixer made to the session's files.</summary>
    public class FileFixerContext
    {
        public Guid FileFixerId { get; set; }
        public string FileFixerVersion { get; set; }
        public DateTime? FixDateTime { get; set; }
        public string ReasonForFix { get; set; }
        public string DetailsOfChange { get; set; }
    }

    public class Property
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }

    /// <summary>The frames (machine, implements) of a session, their connections and GPS units.</summary>
    public class EquipmentModel
    {
        public Guid? InstanceIdentifierUuid { get; set; }
        public long? LeadFrameID { get; set; }
        public WorkingStateSource? WorkingStateSource { get; set; }
        public List<Frame> Frames { get; set; } = new List<Frame>();
        public IEnumerable<GPS> GPSUnits { get; set; } = new List<GPS>();
        public List<ConnectionRelationship> ConnectionRelationships { get; set; } = new List<ConnectionRelationship>();
        public List<DeviceInformation> DeviceInformations { get; set; } = new List<DeviceInformation>();
    }

    public class ConnectionRelationship
    {
        public long? SourceFrameId { get; set; }
        public long? SourceConnectionId { get; set; }
        public long? TargetFrameId { get; set; }
        public long? TargetConnectionId { get; set; }
    }

    /// <summary>A device (controller, display ...) that took part in a session, and its place on the bus.</summary>
    public class DeviceInformation
    {
        public string DeviceInstanceUuid { get; set; }
        public string EntityProfileUuid { get; set; }
        public string ProfileName { get; set; }
        public string StructureLabel { get; set; }
        public string HexFormattedDeviceIsoName { get; set; }
        public string Gen4ModularEquipmentFrameworkPluginId { get; set; }
        public string PreferredUpstreamConnectionEntityProfileUuid { get; set; }
        public string PreferredUpstreamConnectionHexFormattedIsoName { get; set; }
        public DeviceState? DeviceState { get; set; }
        public List<uint> SupportedModes { get; set; } = new List<uint>();
        public List<Device> Devices { get; set; } = new List<Device>();
    }

    public class Connection
    {
        public long Id { get; set; }
        public ConnectionType? ConnectionType { get; set; }
        public ConnectionPosition? Position { get; set; }
        public Offset ConnectionOffset { get; set; }
        public double? InlinePivotOffsetMm { get; set; }
    }

    public class GPS
    {
        public long Id { get; set; }
        public string SerialNumber { get; set; }
        public Offset GpsOffset { get; set; }
        public Frame Frame { get; set; }
        public LocationStream Stream { get; set; }
    }

    /// <summary>One piece of equipment in a session (a machine or an implement) and its working functions.</summary>
    public class Frame
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string Comments { get; set; }
        public Guid EquipmentId { get; set; }
        public Equipment Equipment { get; set; }
        public EquipmentType? EquipmentType { get; set; }
        public FrameType FrameType { get; set; }
        public DateTime? LastModified { get; set; }
        public DateTime? LastModifiedDate { get; set; }
        public GPS GPS { get; set; }
        public Offset ReceiverOffset { get; set; }
        public Offset DropPoint { get; set; }
        public VariableNumber FrontOffset { get; set; }
        public VariableNumber ImplementLength { get; set; }
        public VariableNumber ImplementWidth { get; set; }
        public VariableNumber PhysicalLength { get; set; }
        public VariableNumber PhysicalWidth { get; set; }
        public VariableNumber RowWidth { get; set; }
        public VariableNumber TrackSpacing { get; set; }
        public VariableNumber TurnRadius { get; set; }
        public VariableNumber WheelBaseAmount { get; set; }
        public DefinedTypeValue NonSteeringAxle { get; set; }
        public double RowCount { get; set; }
        public byte TurnSensitivity { get; set; }
        public bool IsInRowConfiguration { get; set; }
        public List<Connection> Connections { get; set; } = new List<Connection>();
        public IEnumerable<PropertyData> PropertyData { get; set; } = new List<PropertyData>();
        public IEnumerable<WorkingFunction> WorkingFunctions { get; set; } = new List<WorkingFunction>();
        public WorkingFunction FindWorkingFunction(long id) => WorkingFunctions?.FirstOrDefault(w => w.Id == id);
    }

    public class Offset
    {
        public VariableNumber InlineOffset { get; set; }
        public VariableNumber LateralOffset { get; set; }
        public VariableNumber Height { get; set; }
    }

    public class PropertyData
    {
        public long Id { get; set; }
        public long Ddi { get; set; }
        public long OffSet { get; set; }
        public double ScaleFactor { get; set; }
        public string Uom { get; set; }
        public bool Controllable { get; set; }
        public double Value { get; set; }
        public global::RallaRia.Representation.RepresentationSystem.Representation Representation { get; set; }
    }

    /// <summary>What a frame does (harvest, seeding ...), with its ranks, elements and logged data.</summary>
    public class WorkingFunction
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }
        public DateTime? LastModified { get; set; }
        public string SourceNode { get; set; }
        public List<Property> Properties { get; set; } = new List<Property>();
        public OperationType WorkingFunctionType { get; set; }
        public Frame Frame { get; set; }
        public Crop Crop { get; set; }
        public bool IsLastSession { get; set; }
        public long? SequenceNumber { get; set; }
        public Func<long> StreamStartOffset { get; set; }
        public StreamView StreamView { get; set; } = new StreamView();
        public EquipmentDynamicsSettings EquipmentDynamicsSettings { get; set; }
        public List<long> PropertyDataId { get; set; } = new List<long>();
        public IEnumerable<PropertyData> PropertyDatas { get; set; } = new List<PropertyData>();
        public IEnumerable<Rank> Ranks { get; set; } = new List<Rank>();
        public IEnumerable<WorkingElement> WorkingElements { get; set; } = new List<WorkingElement>();
        public IEnumerable<WorkingData> WorkingData { get; set; } = new List<WorkingData>();
        public IEnumerable<ConsolidatedWorkingState> ConsolidatedWorkingStates { get; set; } = new List<ConsolidatedWorkingState>();
        public IEnumerable<WorkingContainer> WorkingContainers { get; set; } = new List<WorkingContainer>();
        public IEnumerable<UserDefinedTypeInstance> UserDefinedTypeInstances { get; set; } = new List<UserDefinedTypeInstance>();
        public IEnumerable<ValueItem> LastKnownValues { get; set; } = new List<ValueItem>();
    }

    public class WorkingContainer
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public VariableNumber Capacity { get; set; }
    }

    public class ConsolidatedWorkingState
    {
        public long Id { get; set; }
        public long NumberOfStates { get; set; }
        public bool IsControllable { get; set; }
        public bool? AccumulateOnTimeForAnyOnState { get; set; }
        public double? OnDelayCompensationApplied { get; set; }
        public double? OffDelayCompensationApplied { get; set; }
        public StateStream Stream { get; set; }
    }

    /// <summary>A row of working elements (sections, row units) across a working function.</summary>
    public class Rank
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public DateTime? LastModified { get; set; }
        public string SourceNode { get; set; }
        public List<Property> Properties { get; set; } = new List<Property>();
        public VariableNumber Width { get; set; }
        public Offset LocalCenter { get; set; }
        public RankStream Stream { get; set; }
        public IEnumerable<WorkingElement> WorkingElements { get; set; } = new List<WorkingElement>();
        public IEnumerable<WorkingData> WorkingData { get; set; } = new List<WorkingData>();
    }

    /// <summary>A section, row or meter of a rank, with its data.</summary>
    public class WorkingElement
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public DateTime? LastModified { get; set; }
        public string SourceNode { get; set; }
        public List<Property> Properties { get; set; } = new List<Property>();
        public VariableNumber Width { get; set; }
        public Offset CenterOffset { get; set; }
        public double LeftFraction { get; set; }
        public double RightFraction { get; set; }
        public double SizeFraction { get; set; }
        public int StateIndex { get; set; }
        public bool IsMasterLevel { get; set; }
        public bool IsMeterLevel { get; set; }
        public bool IsRowLevel { get; set; }
        public bool IsSectionLevel { get; set; }
        public Rank ParentRank { get; set; }
        public WorkingElement ParentElement { get; set; }
        public IEnumerable<WorkingElement> ChildElements { get; set; } = new List<WorkingElement>();
        public ConsolidatedWorkingState WorkingState { get; set; }
        public List<long> PropertyDataIds { get; set; } = new List<long>();
        public List<WorkingSubDatum> WorkingSubDatums { get; set; } = new List<WorkingSubDatum>();
        public IEnumerable<WorkingData> WorkingData { get; set; } = new List<WorkingData>();
    }

    public class WorkingSubDatum
    {
        public long? ValueIndex { get; set; }
        public long? WorkingDataId { get; set; }
    }

    /// <summary>One logged quantity (a representation in a unit) and its stream of values.</summary>
    public class WorkingData
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public DateTime? LastModified { get; set; }
        public string SourceNode { get; set; }
        public List<Property> Properties { get; set; } = new List<Property>();
        public global::RallaRia.Representation.RepresentationSystem.Representation Representation { get; set; }
        public string Uom { get; set; }
        public long Ddi { get; set; }
        public long OffSet { get; set; }
        public long SampleRate { get; set; }
        public double ScaleFactor { get; set; }
        public bool HasData { get; set; }
        public bool IsControllable { get; set; }
        public bool IsProductData { get; set; }
        public bool DeviceProvided { get; set; }
        public bool DuplicateWritesFiltered { get; set; }
        public bool ApplicationZeroRateHandlingApplied { get; set; }
        public bool CommandZeroRateHandlingApplied { get; set; }
        public bool ZeroRateTransitionDelayCompensationApplied { get; set; }
        public VariableNumber AppliedLatency { get; set; }
        public VariableNumber ExpectedLatency { get; set; }
        public VariableNumber Turnout { get; set; }
        public long? CalibrationDataId { get; set; }
        public long? SubDatumBitSize { get; set; }
        public long? SubDatumCount { get; set; }
        public List<long> PropertyDataId { get; set; } = new List<long>();
        public ValueStream Stream { get; set; }
        public IEnumerable<WorkingElement> WorkingElements { get; set; } = new List<WorkingElement>();
        /// <summary>The id of the meter this data came from: the data's own id, whatever a mapper later set.</summary>
        public int RetrieveOriginalMeterId() => (int)Id;
    }

    /// <summary>What product, crop and equipment data a working function applied.</summary>
    public class ProductAllocation
    {
        public StreamView StreamView { get; set; } = new StreamView();
        public WorkingFunction WorkingFunction { get; set; }
        public Crop Crop { get; set; }
        public Products Products { get; set; }
        public ControlUse ControlUse { get; set; }
        public EquipmentDynamicsSettings EquipmentDynamicsSettings { get; set; }
        public IEnumerable<OpEquipmentDataUse> EquipmentDataUses { get; set; } = new List<OpEquipmentDataUse>();
    }

    /// <summary>How a working function's rate was controlled (prescription, fixed rate ...).</summary>
    public class ControlUse : UniqueEntity
    {
        public int? ControlMode { get; set; }
        public string PrescriptionName { get; set; }
        public string RxResourceFileId { get; set; }
        public string RxColumnDef { get; set; }
        public double? RxFileRateMultiplier { get; set; }
        public double? FixedRate { get; set; }
        public double? OutOfAreaRate { get; set; }
        public double? LossOfGpsRate { get; set; }
        public long? LookAheadTime { get; set; }
        public string Uom { get; set; }
    }

    public class OpEquipmentDataUse
    {
        public WorkingData WorkingData { get; set; }
        public IEnumerable<WorkingElement> WorkingElements { get; set; } = new List<WorkingElement>();
    }

    public class OperationsContext
    {
        public IEnumerable<ProductAllocation> ProductAllocations { get; set; } = new List<ProductAllocation>();
    }

    /// <summary>An item of a stream, at a time (milliseconds) from the start of its session.</summary>
    public interface IDataItem
    {
        long SessionElapsedTime { get; set; }
    }

    public class ValueItem : IDataItem
    {
        public ValueItem() { }
        public ValueItem(long sessionElapsedTime) { SessionElapsedTime = sessionElapsedTime; }
        public long SessionElapsedTime { get; set; }
        public long WorkingDataId { get; set; }
        public VariableNumber VariableNumber { get; set; }
        public DefinedTypeValue DefinedValue { get; set; }
        public UniqueEntity Product { get; set; }
    }

    public class StateItem : IDataItem
    {
        public StateItem() { }
        public StateItem(long sessionElapsedTime) { SessionElapsedTime = sessionElapsedTime; }
        public long SessionElapsedTime { get; set; }
        public List<bool> WorkStates { get; set; } = new List<bool>();
    }

    public class RankItem : IDataItem
    {
        public RankItem() { }
        public RankItem(long sessionElapsedTime) { SessionElapsedTime = sessionElapsedTime; }
        public long SessionElapsedTime { get; set; }
        public int SequenceNumber { get; set; }
        public DataReason Reason { get; set; }
        public Point Center { get; set; }
        public Point Left { get; set; }
        public Point Right { get; set; }
        public VariableNumber Distance { get; set; }
        public VariableNumber Speed { get; set; }
        public VariableNumber Elevation { get; set; }
        public VariableNumber ImplementHeading { get; set; }
        public VariableNumber Pitch { get; set; }
        public VariableNumber Roll { get; set; }
        public VariableNumber Yaw { get; set; }
        public VariableNumber Accuracy { get; set; }
        public VariableNumber VerticalAccuracy { get; set; }
        public DefinedTypeValue SignalType { get; set; }
        public bool InReverse { get; set; }
    }

    public class LocationItem : IDataItem
    {
        public LocationItem() { }
        public LocationItem(long sessionElapsedTime) { SessionElapsedTime = sessionElapsedTime; }
        public long SessionElapsedTime { get; set; }
        public SpatialLocation Location { get; set; }
        public VariableNumber Distance { get; set; }
        public DifferentialType DifferentialType { get; set; }
    }

    public class SpatialLocation
    {
        public Point Point { get; set; }
        public VariableNumber Elevation { get; set; }
        public VariableNumber Heading { get; set; }
        public VariableNumber VerticalAccuracy { get; set; }
    }

    /// <summary>The values of all logged data at one time (milliseconds from the session start).</summary>
    public class SpatialRow
    {
        public SpatialRow(long time) { Time = time; }
        public long Time { get; set; }
        public long CumulativeTime => Time;
        public SpatialLocation Location { get; set; }
        public VariableNumber DistanceTraveled { get; set; }
        public DefinedTypeValue SignalType { get; set; }
        public List<WorkingElementItem> Sections { get; set; } = new List<WorkingElementItem>();
        public List<WorkingElementItem> Rows { get; set; } = new List<WorkingElementItem>();
        public List<ValueItem> ValueItems { get; set; } = new List<ValueItem>();
    }

    public class WorkingElementItem
    {
        public long Id { get; set; }
        public long Time { get; set; }
        public bool State { get; set; }
        public VariableNumber Width { get; set; }
        public VariableNumber LateralOffset { get; set; }
        public UniqueEntity Product { get; set; }
        /// <summary>The work states of all the items of one record, in item order.</summary>
        public StateItem Consolidated { get; set; }
    }

    /// <summary>The logged rows of a working function, in time order.</summary>
    public class StreamView
    {
        public IEnumerable<SpatialRow> SpatialRows { get; set; } = new List<SpatialRow>();
    }

    public class EventItem : IDataItem
    {
        public EventItem() { }
        public EventItem(long sessionElapsedTime) { SessionElapsedTime = sessionElapsedTime; }
        public long SessionElapsedTime { get; set; }
        public DateTime? TimeStamp { get; set; }
        public DateTime? GPSTimeStamp { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public EventType EventType { get; set; }
        public Guid? EventTypeGuid { get; set; }
        public EventAttribute EventAttribute { get; set; }
        public IEnumerable<EventIdentifier> EventIdentifiers { get; set; } = new List<EventIdentifier>();
    }

    public class EventAttribute
    {
        public List<VariableNumber> VariableNumbers { get; set; } = new List<VariableNumber>();
        public List<DefinedTypeValue> DefinedTypeValues { get; set; } = new List<DefinedTypeValue>();
        public List<StringParam> StringParams { get; set; } = new List<StringParam>();
        public List<BlobParam> BlobParams { get; set; } = new List<BlobParam>();
    }

    public class StringParam
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class BlobParam
    {
        public string Key { get; set; }
        public byte[] Value { get; set; }
    }

    public class EventIdentifier
    {
        public EventIdentifierType EventIdentifierType { get; set; }
        public string EventIdentifierValue { get; set; }
    }

    public class ValueStream
    {
        public long Id { get; set; }
        public IEnumerable<ValueItem> DataItems { get; set; } = new List<ValueItem>();
    }

    public class StateStream
    {
        public long Id { get; set; }
        public IEnumerable<StateItem> DataItems { get; set; } = new List<StateItem>();
    }

    public class RankStream
    {
        public long Id { get; set; }
        public IEnumerable<RankItem> DataItems { get; set; } = new List<RankItem>();
        /// <summary>Releases what the stream's items were read from, once they are taken.</summary>
        public Action Clear { get; set; }
    }

    public class LocationStream
    {
        public long Id { get; set; }
        public IEnumerable<LocationItem> DataItems { get; set; } = new List<LocationItem>();
    }

    public class EventStream
    {
        public long Id { get; set; }
        public IEnumerable<EventItem> DataItems { get; set; } = new List<EventItem>();
    }

    public enum EventIdentifierType
    {
        Undefined,
        SerialNumber,
        ModuleId,
        Uuid,
        UniqueCustomerValue,
        TaskId,
        Value,
        Other
    }

    public enum DataReason
    {
        NewLocation,
        WorkstateChange
    }

    public enum ConnectionPosition
    {
        Undefined,
        Front,
        Rear,
        Left,
        Right
    }

    public enum WorkingStateSource
    {
        Undefined,
        Manual,
        Auto,
        Accudepth,
        ImpSwitch,
        FrontPto,
        RearPto,
        FrontThreePointHitch,
        RearThreePointHitch,
        Switch1,
        Switch2,
        Switch3,
        Switch4,
        Switch5,
        Switch6,
        Switch7,
        Switch8,
        Switch9,
        Switch10,
        Switch11,
        Switch12,
        Switch13,
        Switch14,
        Switch15,
        Switch16
    }

    public enum SourceType
    {
        Undefined,
        ST2630,
        STAPP,
        STApexLegacy,
        STBlackBox,
        STCMServer,
        STGSix,
        STGen5,
        STMJD,
        STMTG2Doc,
        STMTGYukon,
        STMyWork,
        STPDU
    }

    public enum ConnectionType
    {
        Undefined,
        Unknown,
        BallHitch,
        ClevisCoupling,
        CunaHitch,
        Drawbar,
        FrontHitch3Point,
        Hitch2Point,
        Hitch3Point,
        HitchDraw,
        HitchHook,
        PitonTypeCoupling,
        ThreePointHitchMounted,
        ThreePointHitchMountedFront,
        ThreePointHitchSemiMounted,
        TractorDrawbar
    }

    public enum FrameType
    {
        Undefined,
        Main,
        Machine,
        Vehicle,
        Implement,
        FrameHitch
    }

    public enum DifferentialType
    {
        Unknown,
        None,
        NoDifferential,
        Nodiff,
        WAAS,
        Waas,
        SF1,
        SF2,
        SF3,
        SFRTK,
        RTK,
        RTKX,
        Sfx1,
        Sfx2,
        Osrho25,
        Osrov25,
        JDDifferential,
        NonJDDifferential
    }

    public enum EventType
    {
        Undefined,
        message,
        round_module_forming_start,
        round_module_wrap_start,
        round_module_wrap_end,
        round_module_drop_end,
        round_module_serial_number,
        BoxAdjustment,
        EHD_Event,
        ReaderFeedCalibration,
        ReaderHeadPositionOffset,
        ReaderSizeAndCorrection,
        SaveTriggeredByUser,
        SoftKeyPressed,
        WorkNotes,
        WspeedReaderCorrection,
        WspeedReaderFeedCalibration,
        WspeedReaderHeadExtensionOffset
    }

    public enum EquipmentType
    {
        ALTM_Self_Propelled_Feed_Truck,
        AirCart,
        AirSeeder,
        Aircart,
        AircraftSprayerDrySpreader,
        ArticulatedWheelTractor,
        BaleCollector,
        Baler,
        BeltPickup,
        Blade,
        Blower,
        Boom,
        BoxbeddCart,
        BroadcastSeeder,
        CaddyAirCart,
        ChoppingCornHead,
        Chopping_Head,
        Combine,
        CombineHeadTypeAdvancedDraper,
        CombineHeadTypeBeltPickup,
        CombineHeadTypeChoppingCorn,
        CombineHeadTypeCorn,
        CombineHeadTypeDirectCut,
        CombineHeadTypeDraper,
        CombineHeadTypeFlexPlatform,
        CombineHeadTypeFlexibleDraper,
        CombineHeadTypeFoldingCorn,
        CombineHeadTypeHydraflexPlatform,
        CombineHeadTypePickup,
        CombineHeadTypeRigidPlatform,
        CombineHeadTypeRotary,
        CombineHeadTypeRowCrop,
        CombineHeadTypeRowDependent,
        CombineHeadTypeRowIndependent,
        CombineHeadTypeWoodchopper,
        Combine_ALTM,
        CornHead,
        Corn_Head,
        CottonHarvester,
        CottonPicker,
        CottonStripper,
        CropHarvestingTypeCottonRowUnits,
        Cutter,
        CutterFlex,
        Ditcher,
        Draper,
        Draper2,
        DryChemSprader_Liquid_Sprayer,
        DryChemSprayer_Spreader,
        DrySpreader,
        FertTool,
        FlexDraper,
        FlexPlatform,
        FlexibleDraper,
        ForageHarvester,
        GrainCart,
        GrainDrill,
        Harvester,
        Harvester2,
        Header,
        Hopper,
        HydraflexPlatform,
        Implement,
        ImplementPlanter,
        Injector,
        LiquiFert,
        LiquidFertTool,
        MobileRadar,
        NDVI_Sprayer_Spreader,
        NDVI_Tractor,
        NH3Tool,
        NHThree,
        Nh3Tool,
        Other,
        Other3,
        OtherEquipmentType,
        Peanut,
        Picker,
        Pickup,
        Pickup_Truck,
        Planter,
        Planting_Implement_NDVI,
        Platform,
        PlatformFlexPlatform,
        PlatformHydraFlexPlatform,
        PlatformRigidPlatform,
        Potato,
        PowerUnit,
        PrimaryTractor,
        RigidPlatform,
        Rotary2,
        RotaryDitcher,
        RotaryHeader,
        RotaryMower,
        Rotary_Ditcher,
        RowCropHead,
        RowCropTractor,
        RowDependentHead,
        RowDependentPlatformSeparator,
        RowHead,
        RowHeadRowDependent,
        RowHeadRowIndependent,
        RowHeadRowUnits,
        RowIndependentHead,
        RowIndependentPlatformSeparator,
        RowUnits,
        Scraper,
        Seeder,
        SlurryTanker,
        Sprayer,
        Spreader,
        Spreader2,
        Stacker,
        StoragePit,
        Stripper,
        SugarcaneChopper,
        SugarcaneHarvester,
        Tank,
        Tender,
        ThreeDimensionalScanningDevice,
        Tillage,
        ToolBarTillage,
        ToolbarSeeder,
        TowedHarvestBoom,
        TrackTractor,
        TrackTractor4WD,
        Tractor,
        Truck,
        UndefinedEquipment,
        UndefinedVehicleType,
        Unknown,
        UtilityVehicle,
        Windrower,
        WindrowerWeed
    }

    public enum OperationType
    {
        Aerating,
        Applying,
        ApplyingByMass,
        ApplyingByVolume,
        Baling,
        Bedding,
        CottonHarvest,
        CottonHarvestingPhDoc,
        Cultivation,
        DataCollection,
        Fertilizing,
        FlakeSizeHarvestingPhDoc,
        ForageHarvest,
        GrainHarvest,
        Harvest,
        HarvestSorting,
        Harvesting,
        HarvestingByMass,
        HayHarvesting,
        HayHarvestingDryingSwathing,
        HayHarvestingPhDoc,
        MachineHarvest,
        MassSpread,
        Monitoring,
        None,
        NotApplicable,
        Plant,
        Planting,
        ProductAllocation,
        Scouting,
        Seeding,
        SeedingByMass,
        SeedingByVolume,
        SoilSampling,
        Sowing,
        Spraying,
        Spreading,
        SugarHarvestingPhDoc,
        Tillage,
        TissueSampling,
        TotalMixedRation,
        Transport,
        Undefined,
        Unknown,
        Unrecognized,
        VolumeSpread,
        YieldHarvestingPhDoc,
        YieldMonitor
    }

}

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>A load (a truck or cart load of harvested crop) and where it went.</summary>
    public class Load
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public int Number { get; set; }
        public string Description { get; set; }
        public int CropSeason { get; set; }
        public bool IsResolved { get; set; }
        public Guid LoadNameID { get; set; }
        public UserDefinedTypeInstance LoadName { get; set; }
        public Guid LoadDestinationID { get; set; }
        public UserDefinedTypeInstance LoadDestination { get; set; }
    }

}

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    public class Device
    {
        public uint? DeviceId { get; set; }
        public DeviceType? DeviceType { get; set; }
    }

    public enum DeviceType
    {
        Frame,
        WorkingFunction
    }

    public enum DeviceState
    {
        Real,
        Virtual,
        Cached
    }

    /// <summary>The equipment a frame stands for, as the display knows it.</summary>
    public class Equipment : UniqueEntity
    {
        public uint? EquipmentId { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string CallSign { get; set; }
        public string HexFormattedFrameIsoName { get; set; }
    }

}
