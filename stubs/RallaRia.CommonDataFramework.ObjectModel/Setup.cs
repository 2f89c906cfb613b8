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
    /// <summary>What every setup entity has: an id, a name, whether it is active, and where it came from.</summary>
    public abstract class UniqueEntity
    {
        private string _stringGuid;
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public DateTime? LastModified { get; set; }
        public string SourceNode { get; set; }
        /// <summary>The id as text, unless another text was given.</summary>
        public string StringGuid { get => _stringGuid ?? Id.ToString(); set => _stringGuid = value; }
    }

    /// <summary>An entity that also carries the number the display knows it by.</summary>
    public abstract class ReferencedEntity : UniqueEntity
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

    public class ContextItem
    {
        public string Code { get; set; }
        public string Value { get; set; }
        public string ValueUOM { get; set; }
    }

    public class TimeScope
    {
        public DateContextEnum DateContext { get; set; }
        public DateTime? TimeStamp1 { get; set; }
        public DateTime? TimeStamp2 { get; set; }
    }

    public enum DateContextEnum
    {
        Undefined,
        EntityLastModified,
        GreenwichMeanTime,
        LAST_MODIFIED,
        LastModified,
        LoggedDataCompletion,
        LoggedDataCropInclusion,
        LoggedDataLastChange,
        LoggedDataStart,
        Modified,
        RecordedTime,
        TimeLog,
        TimeSpan
    }

    public class FileObject
    {
        public string Path { get; set; }
        public string FilenameWithExtension { get; set; }
    }

    public class Client : UniqueEntity
    {
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class Farm : UniqueEntity
    {
        public Client Client { get; set; }
        public string Description { get; set; }
        public int? GrowerId { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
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
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
    }

    public class Operator : UniqueEntity
    {
        public string License { get; set; }
    }

    public class Brand : ReferencedEntity
    {
        public string Description { get; set; }
        public int? ManufacturerId { get; set; }
    }

    public class ProductType : ReferencedEntity
    {
        /// <summary>A type whose products carry a mix (water, for example).</summary>
        public bool IsCarrier { get; set; }
        public bool IsCarrierType() => IsCarrier;
    }

    public enum MaterialClassification
    {
        Unknown,
        NotApplicable,
        Seed,
        Fertilizer,
        Chemical,
        Other
    }

    public class ProductDetails : UniqueEntity
    {
        public DefinedTypeValue Type { get; set; }
        public VariableNumber Value { get; set; }
    }

    public class Crop : UniqueEntity
    {
        public int? LegacyId { get; set; }
        public bool LegacyIdSpecified { get; set; }
        public VariableNumber Weight { get; set; }
        public VariableNumber StandardPayableMoisture { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
        public bool IsActive => Active;
    }

    public class CropVariety : ReferencedEntity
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

    /// <summary>A registered product (chemical or fertilizer).</summary>
    public abstract class EpaProduct : ReferencedEntity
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
        /// <summary>The chemicals and fertilizers marked as carriers.</summary>
        public List<EpaProduct> GetCarrierProducts() =>
            Chemicals.Cast<EpaProduct>().Concat(Fertilizers).Where(p => p.IsCarrier == true).ToList();
    }

    public class UserDefinedType : ReferencedEntity
    {
        public UserDefinedType Parent { get; set; }
        public List<UserDefinedTypeInstance> UserDefinedTypeInstances { get; set; } = new List<UserDefinedTypeInstance>();
    }

    public class UserDefinedTypeInstance : ReferencedEntity
    {
    }

    public class MachineType : ReferencedEntity
    {
        public List<ImplementType> ImplementTypes { get; set; } = new List<ImplementType>();
    }

    public class MachineDefinition
    {
    }

    public class MachineModel : UniqueEntity
    {
        public int ModelId { get; set; }
        public MachineType MachineType { get; set; }
        public MachineDefinition MachineDefinition { get; set; }
        public List<DefinedTypeValue> FunctionTypeChoices { get; set; } = new List<DefinedTypeValue>();
    }

    public class Machine : UniqueEntity
    {
        public string SerialNumber { get; set; }
        public MachineType MachineType { get; set; }
        public MachineModel MachineModel { get; set; }
        public MachineDefinition MachineDefinition { get; set; }
    }

    public class ImplementType : ReferencedEntity
    {
    }

    public class ImplementDefinition
    {
    }

    public class ImplementModel : UniqueEntity
    {
        public int ModelId { get; set; }
        public ImplementType ImplementType { get; set; }
        public ImplementDefinition ImplementDefinition { get; set; }
    }

    public class Implement : UniqueEntity
    {
        public string SerialNumber { get; set; }
        public string ISOName { get; set; }
        public ImplementType ImplementType { get; set; }
        public ImplementModel ImplementModel { get; set; }
        public ImplementDefinition ImplementDefinition { get; set; }
    }

    public class Equipment
    {
        public uint? EquipmentId { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string CallSign { get; set; }
        public string HexFormattedFrameIsoName { get; set; }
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
    }

    public enum JobStatus
    {
        PLANNED,
        ACTIVE,
        COMPLETED,
        CANCELED,
        MIXED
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

    public class WorkDefinition
    {
        public int Sequence { get; set; }
        public JobStatus Status { get; set; }
        public string WorkDescription { get; set; }
        public string Instructions { get; set; }
        public string SeasonRef { get; set; }
        public string SettingsConfiguration { get; set; }
        public string ExternalReferenceId { get; set; }
        public List<string> Flags { get; set; } = new List<string>();
        public List<WorkAssignment> WorkAssignments { get; set; } = new List<WorkAssignment>();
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

    public class VarietyLocator : UniqueEntity
    {
        public string CropSeason { get; set; }
        public UniqueEntity TaggedEntity { get; set; }
        public MBR Mbr { get; set; }
        public DefinedTypeValue SignalType { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
        public List<VarietyInfo> Varieties { get; set; } = new List<VarietyInfo>();
    }

    public class VarietyInfo
    {
        public int ShapeLookupId { get; set; }
        public CropVariety Variety { get; set; }
    }

    public class PrescriptionLayer : UniqueEntity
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
        public DefinedTypeValue SignalType { get; set; }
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
        public int Id { get; set; }
        public VariableNumber Offset { get; set; }
    }

    public class BoundaryFeature
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DefinedTypeValue FeatureType { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
    }

    /// <summary>A field boundary: its rings, headlands and features.</summary>
    public class Boundary : UniqueEntity
    {
        public DefinedTypeValue SignalType { get; set; }
        public DefinedTypeValue OperationType { get; set; }
        public long? CropId { get; set; }
        public UniqueEntity TaggedEntity { get; set; }
        public MBR Mbr { get; set; }
        public List<Geometry> GeometryCollection { get; set; } = new List<Geometry>();
        public List<HeadlandOffsets> HeadlandOffsets { get; set; } = new List<HeadlandOffsets>();
        public List<BoundaryFeature> BoundaryFeature { get; set; } = new List<BoundaryFeature>();
        /// <summary>The next id not yet used by a feature of this boundary.</summary>
        public int GetNextFeatureId() => BoundaryFeature.Count == 0 ? 1 : BoundaryFeature.Max(f => f.Id) + 1;
        /// <summary>The next id not yet used by a headland offset of this boundary.</summary>
        public int GetNextOffsetId() => HeadlandOffsets.Count == 0 ? 1 : HeadlandOffsets.Max(h => h.Id) + 1;
    }

}
