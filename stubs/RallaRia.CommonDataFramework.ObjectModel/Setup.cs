// Stand-in for the setup entities of the RallaRia object model (RallaRia.CommonDataFramework.ObjectModel.Setup),
// written from their callers: clients, farms, fields, products, equipment, tasks, jobs, boundaries,
// variety locators and prescriptions.
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>What every setup entity has: a name, whether it is active, when it changed, and where it came from.</summary>
    public abstract class Entity
    {
        public string Name { get; set; }
        public bool Active { get; set; }
        public bool Archived { get; set; }
        public DateTime? LastModified { get; set; }
        public DateTime? CreationDate { get; set; }
        public string Creator { get; set; }
        public string LastModifier { get; set; }
        public string LastModifiedNode { get; set; }
        public string LastModifiedSystem { get; set; }
        public string SourceNode { get; set; }
        public string SourceSystem { get; set; }
    }

    /// <summary>An entity known by a Guid.</summary>
    public class UniqueEntity : Entity
    {
        private string _stringGuid;
        public Guid Id { get; set; }
        /// <summary>The id as text, unless another text was given.</summary>
        public string StringGuid { get => _stringGuid ?? Id.ToString(); set => _stringGuid = value; }
    }

    /// <summary>An entity known by a number.</summary>
    public class DefinedEntity : Entity
    {
        public long Id { get; set; }
    }

    /// <summary>An entity that also carries the number the display knows it by.</summary>
    public class UniqueReferenceEntity : UniqueEntity
    {
        public int? ReferenceId { get; set; }
        public bool ReferenceIdSpecified { get; set; }
    }

    public class DisplayInformation
    {
        public string DisplayName { get; set; }
        public string Version { get; set; }
        public string SourceApplication { get; set; }
        public string SourceApplicationID { get; set; }
        public string SourceApplicationNodeID { get; set; }
    }

    public class FileObject
    {
        public string Path { get; set; }
        public string FilenameWithExtension { get; set; }
    }

    public class Client : UniqueEntity
    {
    }

    public class Farm : UniqueEntity
    {
        public Client Client { get; set; }
        public string Description { get; set; }
        public int? GrowerId { get; set; }
    }

    public class Field : UniqueEntity
    {
        public Farm Farm { get; set; }
        public Client Client { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public VariableNumber Area { get; set; }
        public int? FarmId { get; set; }
        public List<int> GuidanceGroupIds { get; set; } = new List<int>();
    }

    public class Operator : UniqueEntity
    {
        public string License { get; set; }
    }

    public class Brand : UniqueReferenceEntity
    {
        public string Description { get; set; }
        public int? ManufacturerId { get; set; }
    }

    public class ProductType : UniqueReferenceEntity
    {
        /// <summary>A type whose products carry a mix (water, for example).</summary>
        public bool IsCarrier { get; set; }
        public bool IsCarrierType() => IsCarrier;
    }

    public enum MaterialClassification
    {
        Unknown,
        NotApplicable,
        None,
        Seed,
        Fertilizer,
        Chemical,
        PesticideOrChemical,
        Dry,
        DryMaterial,
        Liquid,
        Solid,
        Gas,
        Other
    }

    public class ProductDetails : UniqueEntity
    {
        public DefinedTypeValue Type { get; set; }
        public VariableNumber Value { get; set; }
    }

    /// <summary>A crop, known by a number (the out-of-box crops keep theirs).</summary>
    public class Crop : DefinedEntity
    {
        public int? LegacyId { get; set; }
        public bool LegacyIdSpecified { get; set; }
        public VariableNumber Weight { get; set; }
        public VariableNumber StandardPayableMoisture { get; set; }
        public bool IsActive => Active;
    }

    public class CropVariety : Product
    {
        public Crop Crop { get; set; }
        public Brand Brand { get; set; }
        public bool? IsGMO { get; set; }
        public bool IsGMOSpecified { get; set; }
        public bool? IsTreated { get; set; }
        public bool IsTreatedSpecified { get; set; }
        public List<VariableNumber> SeedWeight { get; set; } = new List<VariableNumber>();
        public List<ProductDetails> ProductDetails { get; set; } = new List<ProductDetails>();
    }

    public class Product : UniqueReferenceEntity
    {
    }

    /// <summary>A registered product (chemical or fertilizer).</summary>
    public class EpaProduct : Product
    {
        public Brand Brand { get; set; }
        public string EpaRegistrationNumber { get; set; }
        public string CarrierID { get; set; }
        public bool? IsCarrier { get; set; }
        public bool IsCarrierSpecified { get; set; }
        public MaterialClassification MaterialClassification { get; set; }
        public bool MaterialClassificationSpecified { get; set; }
        public List<ProductDetails> ProductDetails { get; set; } = new List<ProductDetails>();
    }

    public class Chemical : EpaProduct
    {
        public ProductType ChemicalType { get; set; }
        public bool? IsRestrictedUse { get; set; }
        public bool IsRestrictedUseSpecified { get; set; }
    }

    public class Fertilizer : EpaProduct
    {
        public ProductType FertilizerType { get; set; }
    }

    public class ProductMixComponent
    {
        public EpaProduct Product { get; set; }
        public VariableNumber SolutionRate { get; set; }
    }

    public class ProductMix : UniqueEntity
    {
        public ProductMixComponent Carrier { get; set; }
        public List<ProductMixComponent> Components { get; set; } = new List<ProductMixComponent>();
        public VariableNumber SolutionRate { get; set; }
        public bool? IsLocked { get; set; }
        public bool IsLockedSpecified { get; set; }
        public MaterialClassification MaterialClassification { get; set; }
        public bool MaterialClassificationSpecified { get; set; }
    }

    /// <summary>All products of a setup, found by id.</summary>
    public class Products
    {
        public List<Chemical> Chemicals { get; set; } = new List<Chemical>();
        public List<Fertilizer> Fertilizers { get; set; } = new List<Fertilizer>();
        public List<ProductMix> ProductMixes { get; set; } = new List<ProductMix>();
        public List<CropVariety> CropVarieties { get; set; } = new List<CropVariety>();
        public UniqueEntity FindProduct(Guid id) =>
            (UniqueEntity)Chemicals.FirstOrDefault(p => p.Id == id) ?? (UniqueEntity)Fertilizers.FirstOrDefault(p => p.Id == id) ??
            (UniqueEntity)ProductMixes.FirstOrDefault(p => p.Id == id) ?? CropVarieties.FirstOrDefault(p => p.Id == id);
        public CropVariety FindCropVariety(Guid id) => CropVarieties.FirstOrDefault(p => p.Id == id);
        /// <summary>The chemicals and fertilizers marked as carriers.</summary>
        public List<EpaProduct> GetCarrierProducts() =>
            Chemicals.Cast<EpaProduct>().Concat(Fertilizers).Where(p => p.IsCarrier == true).ToList();
        public UniqueEntity FindProduct(string name) =>
            (UniqueEntity)Chemicals.FirstOrDefault(p => p.Name == name) ?? (UniqueEntity)Fertilizers.FirstOrDefault(p => p.Name == name) ??
            (UniqueEntity)ProductMixes.FirstOrDefault(p => p.Name == name) ?? CropVarieties.FirstOrDefault(p => p.Name == name);
    }

    public class UserDefinedType : UniqueReferenceEntity
    {
        public UserDefinedType Parent { get; set; }
        public List<UserDefinedTypeInstance> UserDefinedTypeInstances { get; set; } = new List<UserDefinedTypeInstance>();
    }

    public class UserDefinedTypeInstance : UniqueReferenceEntity
    {
    }

    public class MachineType : UniqueReferenceEntity
    {
        public List<ImplementType> ImplementTypes { get; set; } = new List<ImplementType>();
    }

    public class MachineDefinition
    {
        public MachineSettings MachineSettings { get; set; }
        public MachineAutomationSettings MachineAutomationSettings { get; set; }
        public List<OperationConfig> OperationConfigs { get; set; } = new List<OperationConfig>();
    }

    public class OperationConfig
    {
        public int Id { get; set; }
        public DefinedTypeValue OperationClass { get; set; }
        public DefinedValueRepresentation _OperationClass { get; set; }
        public DistanceChoice WorkingWidth { get; set; }
        public ReferencePoint WorkPoint { get; set; }
    }

    public class MachineSettings
    {
        public DefinedTypeValue HitchType { get; set; }
        public MachineOffsets Offsets { get; set; }
    }

    public class MachineOffsets
    {
        public List<ConnectionDistance> ConnectionDistances { get; set; } = new List<ConnectionDistance>();
        public VariableNumber GPSToNonSteeringAxleOffset { get; set; }
        public VariableNumber ReceiverOffset { get; set; }
        public VariableNumber MachineReceiverVerticalOffset { get; set; }
        public DefinedTypeValue LateralOffsetType { get; set; }
        public DefinedTypeValue NonSteeringAxleLocation { get; set; }
    }

    public class MachineAutomationSettings
    {
        public VariableNumber TurnRadius { get; set; }
        public byte TurnSensitivity { get; set; }
    }

    public class MachineModel : UniqueEntity
    {
        public int ModelId { get; set; }
        public MachineType MachineType { get; set; }
        public MachineDefinition MachineDefinition { get; set; }
        public List<DefinedTypeValue> FunctionTypeChoices { get; set; } = new List<DefinedTypeValue>();
    }

    /// <summary>A machine or an implement.</summary>
    public class Equipment : UniqueEntity
    {
        public string SerialNumber { get; set; }
    }

    public class Machine : Equipment
    {
        public MachineType MachineType { get; set; }
        public MachineModel MachineModel { get; set; }
        public MachineDefinition MachineDefinition { get; set; }
    }

    public class ImplementType : UniqueReferenceEntity
    {
    }

    public class ImplementDefinition
    {
        public ImplementSettings ImplementSettings { get; set; }
        public ImplementAutomationSettings ImplementAutomationSettings { get; set; }
        public List<LookAheadTimes> SwathSettings { get; set; }
        public List<OperationConfig> OperationConfigs { get; set; } = new List<OperationConfig>();
    }

    public class ImplementSettings
    {
        public DefinedTypeValue HitchType { get; set; }
        public DistanceChoice ImplementWidth { get; set; }
        public DistanceChoice TrackSpacing { get; set; }
        public VariableNumber PhysicalImplementWidth { get; set; }
        public VariableNumber InGroundTurnRadius { get; set; }
        public ImplementOffsets Offsets { get; set; }
    }

    /// <summary>A width given either as a distance or as rows of a width.</summary>
    public abstract class DistanceChoice
    {
        public VariableNumber Width { get; set; }
    }

    public class RowDistance : DistanceChoice
    {
        public VariableNumber NumberOfRows { get; set; }
    }

    public class Distance : DistanceChoice
    {
    }

    public class ImplementOffsets
    {
        public VariableNumber FrontOffset { get; set; }
        public VariableNumber ImplementLength { get; set; }
        public VariableNumber VerticalCuttingEdgeToInGroundOffset { get; set; }
        public ReferencePoint ControlPoint { get; set; }
        public ReferencePoint RearConnectionPointOffset { get; set; }
        public ImplementOffsetReceiverPoint ReceiverPoint { get; set; }
    }

    public class ReferencePoint
    {
        public VariableNumber InlineOffset { get; set; }
        public VariableNumber LateralOffset { get; set; }
        public DefinedTypeValue LateralOffsetType { get; set; }
    }

    public class ImplementOffsetReceiverPoint
    {
        public VariableNumber InlineOffset { get; set; }
        public VariableNumber LateralOffset { get; set; }
        public DefinedTypeValue LateralOffsetType { get; set; }
        public VariableNumber VerticalReceiverToCuttingEdgeOffset { get; set; }
    }

    public class ImplementAutomationSettings
    {
        public VariableNumber TurnRadius { get; set; }
        public DefinedTypeValue HeadLandCoverageSetting { get; set; }
        public DefinedTypeValue PassibleCoverageSetting { get; set; }
        public AutomationSettingsBoundarySequence BoundarySequence { get; set; }
        public VariableNumber EndTurnOffset { get; set; }
        public DefinedTypeValue SkipPattern { get; set; }
        public int? NumberOfSkippedTracks { get; set; }
        public bool NumberOfSkippedTracksSpecified { get; set; }
    }

    /// <summary>What an implement does on entering and leaving headland and passable boundaries.</summary>
    public class AutomationSettingsBoundarySequence
    {
        public BoundarySequence Headland { get; set; }
        public BoundarySequence Passable { get; set; }
    }

    public class BoundarySequence
    {
        public VariableNumber EnterSequenceDistanceOffset { get; set; }
        public VariableNumber ExitSequenceDistanceOffset { get; set; }
        public SequenceDefinition EnterSequence { get; set; }
        public SequenceDefinition ExitSequence { get; set; }
    }

    /// <summary>An image (a background image, a legend) as its encoded bytes.</summary>
    public class ImageByteArray
    {
        public IEnumerable<byte> Bytes { get; set; }
    }

    /// <summary>When an implement's sections turn on and off ahead of a swath, per operation.</summary>
    public class LookAheadTimes
    {
        public string ConfigName { get; set; }
        public string ISOName { get; set; }
        public VariableNumber OnTime { get; set; }
        public VariableNumber OffTime { get; set; }
        public DefinedTypeValue OperationClass { get; set; }
        public string TankName { get; set; }
    }

    public class ImplementModel : UniqueEntity
    {
        public int ModelId { get; set; }
        public ImplementType ImplementType { get; set; }
        public ImplementDefinition ImplementDefinition { get; set; }
    }

    public class Implement : Equipment
    {
        public string ISOName { get; set; }
        public ImplementType ImplementType { get; set; }
        public ImplementModel ImplementModel { get; set; }
        public ImplementDefinition ImplementDefinition { get; set; }
    }

    public class Task : UniqueEntity
    {
        public string Comment { get; set; }
        public Machine Machine { get; set; }
        public Operator Operator { get; set; }
        public List<Implement> Implements { get; set; } = new List<Implement>();
        public List<Operation> Operations { get; set; } = new List<Operation>();
    }

    public class Operation
    {
        public int Id { get; set; }
        public int GroupId { get; set; }
        public DefinedTypeValue OperationClass { get; set; }
        public ProductUse ProductUse { get; set; }
        public List<OperationValue> OperationValues { get; set; } = new List<OperationValue>();
    }

    public class OperationValue
    {
        public VariableNumber VariableNumber { get; set; }
        public DefinedTypeValue DefinedValue { get; set; }
        public UserDefinedTypeInstance UserDefinedTypeInstance { get; set; }
    }

    public class ProductUse
    {
        public UniqueEntity Product { get; set; }
        public ProductInfo ProductInfo { get; set; }
    }

    public class ProductInfo
    {
        public UniqueEntity Product { get; set; }
        public byte Color { get; set; }
        public List<RowRange> RowRanges { get; set; } = new List<RowRange>();
    }

    public class RowRange
    {
        public int Start { get; set; }
        public int End { get; set; }
    }

    public enum JobStatus
    {
        PLANNED,
        ACTIVE,
        COMPLETED,
        CANCELED,
        MIXED,
        NotSet,
        NotApplicable,
        Created,
        Planned,
        Ready,
        Assigned,
        Started,
        InProgress,
        Interrupted,
        Amended,
        IncompleteSkipped,
        Complete,
        Completed,
        Closed,
        Canceled
    }

    public class JobInstruction : UniqueEntity
    {
        public string Content { get; set; }
        public DateTime TimeStamp { get; set; }
        public Operator Operator { get; set; }
    }

    public class WorkAssignment
    {
        public string Machine { get; set; }
        public string Operator { get; set; }
        public List<string> Implements { get; set; } = new List<string>();
    }

    public class WorkDefinition : UniqueEntity
    {
        public GuidanceUse Guidance { get; set; }
        public List<OperationSetup> Operations { get; set; } = new List<OperationSetup>();
        public int Sequence { get; set; }
        public JobStatus Status { get; set; }
        public string WorkDescription { get; set; }
        public string Instructions { get; set; }
        public string SeasonRef { get; set; }
        public string SettingsConfiguration { get; set; }
        public string ExternalReferenceId { get; set; }
        public List<string> Flags { get; set; } = new List<string>();
        public List<WorkAssignment> WorkAssignments { get; set; } = new List<WorkAssignment>();
        public WorkLocation WorkLocation { get; set; }
    }

    public class Job : UniqueEntity
    {
        public string Client { get; set; }
        public JobStatus JobStatus { get; set; }
        public DateTime? PlannedDate { get; set; }
        public bool PlannedDateSpecified { get; set; }
        public VariableNumber PlannedFieldArea { get; set; }
        public long Sequence { get; set; }
        public string WorkDescription { get; set; }
        public List<JobInstruction> Instructions { get; set; } = new List<JobInstruction>();
        public List<WorkAssignment> WorkAssignments { get; set; } = new List<WorkAssignment>();
        public List<WorkDefinition> WorkDefinitions { get; set; } = new List<WorkDefinition>();
    }

    public class VarietyLocator : SpatialItem
    {
        public string CropSeason { get; set; }
        public MBR Mbr { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
        public List<VarietyInfo> Varieties { get; set; } = new List<VarietyInfo>();
    }

    public class VarietyInfo
    {
        public int ShapeLookupId { get; set; }
        public CropVariety Variety { get; set; }
    }

    public class PrescriptionLayer : SpatialItem
    {
        public string ProductRef { get; set; }
        public string RateColummName { get; set; }
        public string VariableRepresentation { get; set; }
        public string SourceUnitOfMeasure { get; set; }
        public string TargetUnitOfMeasure { get; set; }
        public VariableNumber LossOfGPSRate { get; set; }
        public VariableNumber OutOfFieldRate { get; set; }
        public VariableNumber MinimumRate { get; set; }
        public VariableNumber MaximumRate { get; set; }
        public MBR Mbr { get; set; }
        public IList<double> Rates { get; set; } = new List<double>();
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
    }

    public class Prescription : UniqueEntity
    {
        public string Description { get; set; }
        public Guid? FieldId { get; set; }
        public string TaggedEntity { get; set; }
        public FileObject ShapeFilePrescriptionFile { get; set; }
        public List<PrescriptionLayer> PrescriptionLayers { get; set; } = new List<PrescriptionLayer>();
    }

    public class HeadlandOffsets
    {
        /// <summary>Either a TopBottomOffsets or a VariableNumberRepresentation.</summary>
        public object Item { get; set; }
        public long OffsetId { get; set; }
        public VariableNumber OffsetValue { get; set; }
        public bool IsTurnPredictor { get; set; }
        public bool UseDriven { get; set; }
        public string Erid { get; set; }
        public DateTime LastModified { get; set; }
        public bool LastModifiedSpecified { get; set; }
    }

    public class TopBottomOffsets
    {
        public VariableNumber TopOffset { get; set; }
        public VariableNumber BottomOffset { get; set; }
        public VariableNumber Heading { get; set; }
    }

    public class DatumRange
    {
        public int DatumId { get; set; }
        public int StartPointIndex { get; set; }
        public int EndPointIndex { get; set; }
    }

    public class LocationSourceRange
    {
        public DefinedTypeValue LocationSource { get; set; }
        public int StartPointIndex { get; set; }
        public int EndPointIndex { get; set; }
    }

    public class SignalTypeRange
    {
        public DefinedTypeValue SignalType { get; set; }
        public int StartPointIndex { get; set; }
        public int EndPointIndex { get; set; }
    }

    public class GPSDatumReference
    {
        public uint DatumId { get; set; }
        public GPSDatum GPSDatum { get; set; }
    }

    public class ThreeDPoint : Point
    {
    }

    public class GPSDatum
    {
        public string DatumUuid { get; set; }
        public string SerialNumber { get; set; }
        public DefinedTypeValue CurrentActiveDatum { get; set; }
        public DefinedTypeValue ReferenceDatum { get; set; }
        public DefinedTypeValue Status { get; set; }
        public VariableNumber CurrentActiveEpochTime { get; set; }
        public VariableNumber DatumCreationTime { get; set; }
        public VariableNumber ReferenceEpochTime { get; set; }
        public ThreeDPoint BaseLocation { get; set; }
        public ThreeDPoint ReferencePositionOffsets { get; set; }
        public int? HorizontalUncertaintyMM { get; set; }
        public bool HorizontalUncertaintyMMSpecified { get; set; }
        public int? VerticalUncertaintyMM { get; set; }
        public bool VerticalUncertaintyMMSpecified { get; set; }
    }

    /// <summary>One ring or line of a boundary (an exterior, a hole, a headland ...), with how it was made.</summary>
    public class BoundaryFeature
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public BoundaryType BoundaryType { get; set; }
        public bool IsPassable { get; set; }
        public int OffsetId { get; set; }
        public bool OffsetIdSpecified { get; set; }
        public int ParentId { get; set; }
        public bool ParentIdSpecified { get; set; }
        public DefinedTypeValue CreationMethod { get; set; }
        public DefinedTypeValue SimplificationAlgorithm { get; set; }
        public VariableNumber MaxDistanceSnap { get; set; }
        public List<VariableNumber> HorizontalErrorEstimates { get; set; } = new List<VariableNumber>();
        public List<DatumRange> Datums { get; set; } = new List<DatumRange>();
        public List<LocationSourceRange> LocationSources { get; set; } = new List<LocationSourceRange>();
        public List<SignalTypeRange> SignalTypes { get; set; } = new List<SignalTypeRange>();
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
        private static readonly BoundaryType[] Headlands =
        {
            BoundaryType.Headland, BoundaryType.ConstantOffsetHeadland, BoundaryType.OffsetHeadland, BoundaryType.DrivenHeadland,
            BoundaryType.DrivenExteriorHeadland, BoundaryType.DrivenInteriorHeadland, BoundaryType.NonDrivenExteriorHeadland,
            BoundaryType.NonDrivenInteriorHeadland, BoundaryType.OffsetGeneratedExteriorHeadland, BoundaryType.OffsetGeneratedInteriorHeadland,
            BoundaryType.HeadlandExteriorOffset, BoundaryType.HeadlandInteriorOffset, BoundaryType.WorkedHeadland
        };
        public bool IsHeadLandFeature() => Headlands.Contains(BoundaryType);
        public bool IsDrivenHeadLandFeature() =>
            BoundaryType == BoundaryType.DrivenHeadland || BoundaryType == BoundaryType.DrivenExteriorHeadland || BoundaryType == BoundaryType.DrivenInteriorHeadland;
    }

    /// <summary>A field boundary: its rings, headlands and features.</summary>
    public class Boundary : SpatialItem
    {
        /// <summary>
        /// Readies the boundary for a display that draws its rings joined: the rings are kept as they are
        /// (exteriors and interiors each a ring of their own), which such a display joins itself.
        /// </summary>
        public void AddLandBridges()
        {
        }

        public DefinedTypeValue OperationType { get; set; }
        public DefinedValueRepresentation _OperationType { get; set; }
        public long? CropId { get; set; }
        public MBR Mbr { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
        public List<GPSDatumReference> DatumReference { get; set; } = new List<GPSDatumReference>();
        public List<HeadlandOffsets> HeadlandOffsets { get; set; } = new List<HeadlandOffsets>();
        public List<BoundaryFeature> BoundaryFeature { get; set; } = new List<BoundaryFeature>();
        /// <summary>The next id not yet used by a feature of this boundary.</summary>
        public int GetNextFeatureId() => BoundaryFeature.Count == 0 ? 1 : BoundaryFeature.Max(f => f.Id) + 1;
        /// <summary>The next id not yet used by a headland offset of this boundary.</summary>
        public int GetNextOffsetId() => HeadlandOffsets.Count == 0 ? 1 : (int)HeadlandOffsets.Max(h => h.OffsetId) + 1;
    }

    public enum BoundaryType
    {
        Unknown,
        cutting,
        offsetCutting,
        offsetPassive,
        Exterior,
        Interior,
        DrivenExterior,
        Obstacle,
        ConstantOffsetHeadland,
        Headland,
        OffsetHeadland,
        DrivenHeadland,
        DrivenExteriorHeadland,
        DrivenInteriorHeadland,
        NonDriven,
        NonDrivenExteriorHeadland,
        NonDrivenInteriorHeadland,
        OffsetGeneratedExteriorHeadland,
        OffsetGeneratedInteriorHeadland,
        HeadlandExteriorOffset,
        HeadlandInteriorOffset,
        WorkedHeadland,
        TramLines,
        Tramline,
        NormalBypass,
        OffsetBypass,
        Arbitrary,
        BoundaryOuter,
        DrivingBoundary,
        InternalFieldBoundary,
        InternalExceptionField,
        InternalExterior,
        InternalInterior,
        ExternalExterior,
        ExternalInterior,
        // The names under which 028 reads and writes a field's outer and inner rings.
        Outline = Exterior,
        ExcludedHeadlandBoundary = Exterior,
        Unworked = Interior,
        InteriorBoundary = Interior
    }

    public enum FlagType
    {
        NotApplicable,
        Point,
        Line,
        Area,
        Flag,
        FlagPoint,
        FlagLine,
        FlagSwath,
        AB,
        Trap
    }

    /// <summary>An AB line: two points and its heading, with the shift applied to it.</summary>
    public class ABLine : TrackData
    {
        public Point APoint { get; set; }
        public Point BPoint { get; set; }
        public VariableNumber Heading { get; set; }
        public double Slope { get; set; }
        public TramLineAttribute TramLineAttributes { get; set; }
        public VariableNumber EastShiftComponent { get; set; }
        public VariableNumber NorthShiftComponent { get; set; }
        public DefinedTypeValue SaveMethod { get; set; }
        public MBR Mbr { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
    }

    public class ABCurve : TrackData
    {
        public Point APoint { get; set; }
        public Point BPoint { get; set; }
        public VariableNumber Heading { get; set; }
        public VariableNumber EastShiftComponent { get; set; }
        public VariableNumber NorthShiftComponent { get; set; }
        public long NumberOfSegments { get; set; }
        public TramLineAttribute TramLineAttribute { get; set; }
        public MBR Mbr { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
        /// <summary>The curves offset to the left and to the right of the reference curve.</summary>
        public List<Geometry> LeftProjections { get; set; } = new List<Geometry>();
        public List<Geometry> RightProjections { get; set; } = new List<Geometry>();
        public List<Geometry> GetLeftProjections() => LeftProjections;
        public List<Geometry> GetRightProjections() => RightProjections;
        /// <summary>Drops, from each line of the curve, the repeats of its A point after the first, and gives the curve back.</summary>
        public ABCurve RemoveDuplicateAPoints()
        {
            if (APoint == null) return this;
            foreach (var line in GeometryCollection.Select(g => g?.Shape).OfType<MultiPoint>())
            {
                var first = line.Points.FindIndex(p => p.Latitude == APoint.Latitude && p.Longitude == APoint.Longitude);
                if (first >= 0) line.Points = line.Points.Where((p, i) => i <= first || p.Latitude != APoint.Latitude || p.Longitude != APoint.Longitude).ToList();
            }
            return this;
        }
    }

    public class CircleTrack : TrackData
    {
        public Point CenterPoint { get; set; }
        public VariableNumber CircleEdgeRadius { get; set; }
        public VariableNumber RadialHeading { get; set; }
        public VariableNumber RadialShift { get; set; }
        public VariableNumber RadiusOffset { get; set; }
        public DefinedTypeValue SaveMethod { get; set; }
        public bool IsFlipped { get; set; }
        public bool IsFlippedSpecified { get; set; }
        public VariableNumberRepresentation _OriginalTrackSpacing { get; set; }
        public TramLineAttribute TramLineAttributes { get; set; }
    }

    public class CurvedTrackedLine : TrackData
    {
        public VariableNumber ReferenceLatitude { get; set; }
        public VariableNumber ReferenceLongitude { get; set; }
        public VariableNumber EastShiftComponent { get; set; }
        public VariableNumber NorthShiftComponent { get; set; }
        public MBR Mbr { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
    }

    public class Guidance
    {
        public List<TrackSet> TrackSets { get; set; } = new List<TrackSet>();
        public List<ABLine> ABLines { get; set; } = new List<ABLine>();
        public List<ABCurve> AbCurves { get; set; } = new List<ABCurve>();
        public List<CircleTrack> CircleTracks { get; set; } = new List<CircleTrack>();
        public List<CurvedTrackedLine> CurvedTrackedLines { get; set; } = new List<CurvedTrackedLine>();
    }

    public class FlagCategory : UniqueEntity
    {
    }

    public class FlagInstance : SpatialItem
    {
        public FlagCategory FlagCategory { get; set; }
        public FlagType FlagType { get; set; }
        public VariableNumber Width { get; set; }
        public MBR Mbr { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
    }

    public class SequenceDefinition : UniqueEntity
    {
        public List<FunctionDefinition> FunctionDefinitions { get; set; } = new List<FunctionDefinition>();
    }

    public class FunctionDefinition
    {
        public DefinedTypeValue FunctionType { get; set; }
        public DefinedTypeValue FunctionAction { get; set; }
        public VariableNumber FunctionValue { get; set; }
        public VariableNumber FunctionActivationTime { get; set; }
        public VariableNumber FunctionActivationDistance { get; set; }
    }

    public class TramLineAttribute
    {
        public int Offset { get; set; }
        public int Spacing { get; set; }
    }

    public class SpatialProjection
    {
        public DefinedTypeValue ProjectionType { get; set; }
        public VariableNumber ElevationReferencePoint { get; set; }
    }

    public class SurfaceWaterManagement : UniqueEntity
    {
    }

    public class ReferenceLayer : UniqueEntity
    {
        public UniqueEntity TaggedEntity { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
    }

    public class WorkLocation
    {
        public string FieldRef { get; set; }
        public string BoundaryRef { get; set; }
    }

    /// <summary>A named spatial item of a field (guidance line, flag ...), tagged to its field.</summary>
    public class SpatialItem : UniqueEntity
    {
        public UniqueEntity TaggedEntity { get; set; }
        public DefinedTypeValue SignalType { get; set; }
    }

    /// <summary>A guidance track and how it is projected.</summary>
    public class TrackData : SpatialItem
    {
        public SpatialProjection SpatialProjection { get; set; }
        public VariableNumber OriginalTrackSpacing { get; set; }
    }

    public class TrackSet : UniqueEntity
    {
        public List<string> OrderedTracks { get; set; } = new List<string>();
    }

    public class GuidanceUse
    {
        public List<string> Tracks { get; set; } = new List<string>();
        public List<string> TrackSets { get; set; } = new List<string>();
    }

    public class ConnectionDistance
    {
        public DefinedTypeValue ConnectionType { get; set; }
        public VariableNumber NonSteeringAxleToConnectionOffset { get; set; }
    }

    public class VariableNumberRepresentation
    {
        public string Representation { get; set; }
        public string SourceUnit { get; set; }
        public double Value { get; set; }
    }

    public class DefinedValueRepresentation
    {
        public string Representation { get; set; }
        public string Value { get; set; }
    }

    public enum ItemChoiceType
    {
        Crop,
        Product,
        ProductMix
    }

    public enum ItemChoiceType1
    {
        FieldRef,
        LocalizedTrackRef,
        TrackRef
    }

    public class OperationSetup
    {
        public int Id { get; set; }
        public DefinedTypeValue OperationClass { get; set; }
        public List<OperationInput> OperationInput { get; set; } = new List<OperationInput>();
    }

    public class OperationInput
    {
        public OperationProduct OperationProduct { get; set; }
        public OperationPrescription OperationPrescription { get; set; }
    }

    /// <summary>The product an operation uses: Item is its reference, of the kind ItemElementName names.</summary>
    public class OperationProduct
    {
        public object Item { get; set; }
        public ItemChoiceType ItemElementName { get; set; }
    }

    /// <summary>Item is a PrescriptionUse or a VariableNumberRepresentation (a fixed rate).</summary>
    public class OperationPrescription
    {
        public object Item { get; set; }
    }

    public class PrescriptionUse
    {
        public string PrescriptionLayer { get; set; }
        public string CropInputRef { get; set; }
        public VariableNumber RateMultiplier { get; set; }
        public VariableNumber LookAheadTime { get; set; }
    }

    public class RTKAssignment
    {
        public DateTime AssignmentDateTime { get; set; }
        public string RTKBaseStationRef { get; set; }
        public string Item { get; set; }
        public ItemChoiceType1 ItemElementName { get; set; }
    }

    /// <summary>An RTK base station; Item is its RTKRadio or its RTKBaseStationIOTConnection.</summary>
    public class RTKBaseStation : UniqueEntity
    {
        public object Item { get; set; }
    }

    public class RTKRadio
    {
        public VariableNumber Frequency { get; set; }
        public DefinedTypeValue RadioType { get; set; }
        public DefinedTypeValue OperatingMode { get; set; }
        public ushort Channel { get; set; }
        public bool ChannelSpecified { get; set; }
        public ushort NetworkId { get; set; }
        public ushort TimeSlot { get; set; }
        public bool TimeSlotSpecified { get; set; }
    }

    public class RTKBaseStationIOTConnection
    {
        public string BaseDiagnosticsTopic { get; set; }
        public string RoverLocationsTopic { get; set; }
        public string RTKCorrectionsTopic { get; set; }
    }

    public class Season : UniqueEntity
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class SettingsConfiguration : UniqueEntity
    {
        public List<FileObject> SettingsConfigurationFiles { get; set; } = new List<FileObject>();
    }

    public class RowSense : UniqueEntity
    {
        public FileObject RowSenseFile { get; set; }
    }

}
