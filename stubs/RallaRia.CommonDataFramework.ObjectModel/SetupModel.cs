// Stand-in for the setup model of the RallaRia object model: the lists of setup entities of one
// profile, and finding an entity in them by its id.
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    public interface ISetupModel
    {
        DateTime CreatedDateTime { get; set; }
        DisplayInformation DisplayInformation { get; set; }
        UnitSystem? UnitOfMeasureSystem { get; set; }
        List<Client> Clients { get; set; }
        List<Farm> Farms { get; set; }
        List<Field> Fields { get; set; }
        List<Boundary> OperationalBoundaries { get; set; }
        Guidance Guidance { get; set; }
        List<FlagInstance> Flags { get; set; }
        List<FlagCategory> FlagCategories { get; set; }
        List<SequenceDefinition> SequenceDefinitions { get; set; }
        List<SurfaceWaterManagement> SurfaceWaterManagements { get; set; }
        List<ReferenceLayer> ReferenceLayers { get; set; }
        List<RTKAssignment> RTKAssignments { get; set; }
        List<RTKBaseStation> RTKBaseStations { get; set; }
        List<Season> Seasons { get; set; }
        List<SettingsConfiguration> SettingsConfigurations { get; set; }
        List<TrackSet> TrackSets { get; set; }
        List<RowSense> RowSenses { get; set; }
        List<Crop> Crops { get; set; }
        Products Products { get; set; }
        List<ProductType> ChemicalTypes { get; set; }
        List<ProductType> FertilizerTypes { get; set; }
        List<ProductDetails> ProductDetails { get; set; }
        List<Brand> Brands { get; set; }
        List<Machine> Machines { get; set; }
        List<MachineType> MachineTypes { get; set; }
        List<MachineModel> MachineModels { get; set; }
        List<Implement> Implements { get; set; }
        List<ImplementType> ImplementTypes { get; set; }
        List<ImplementModel> ImplementModels { get; set; }
        List<Operator> Operators { get; set; }
        List<Task> Tasks { get; set; }
        List<Job> Jobs { get; set; }
        List<WorkDefinition> WorkDefinitions { get; set; }
        List<UserDefinedType> UserDefinedTypes { get; set; }
        List<VarietyLocator> VarietyLocator { get; set; }
        List<Prescription> Prescriptions { get; set; }

        Client FindClient(Guid id);
        Farm FindFarm(Guid id);
        Field FindField(Guid id);
        Crop FindCrop(long legacyId);
        Task FindTask(Guid id);
        Job FindJob(Guid id);
        Machine FindMachine(Guid id);
        MachineType FindMachineType(Guid id);
        MachineModel FindMachineModel(Guid id);
        Implement FindImplement(Guid id);
        ImplementType FindImplementType(Guid id);
        ImplementModel FindImplementModel(Guid id);
        Operator FindOperator(Guid id);
        Brand FindBrand(Guid id);
        FlagCategory FindFlagCategory(Guid id);
        SequenceDefinition FindSequenceDefinition(Guid id);
        Chemical FindChemical(Guid id);
        Fertilizer FindFertilizer(Guid id);
        ProductMix FindProductMix(Guid id);
        CropVariety FindCropVariety(Guid id);
        ProductType FindChemicalType(Guid id);
        ProductType FindFertilizerType(Guid id);
        ProductDetails FindProductDetails(Guid id);
        UniqueEntity FindProduct(Guid id);
        UniqueEntity FindProduct(string stringGuid);
    }

    public class SetupModel : ISetupModel
    {
        public DateTime CreatedDateTime { get; set; }
        public DisplayInformation DisplayInformation { get; set; }
        public UnitSystem? UnitOfMeasureSystem { get; set; }
        public List<Client> Clients { get; set; } = new List<Client>();
        public List<Farm> Farms { get; set; } = new List<Farm>();
        public List<Field> Fields { get; set; } = new List<Field>();
        public List<Boundary> OperationalBoundaries { get; set; } = new List<Boundary>();
        public Guidance Guidance { get; set; } = new Guidance();
        public List<FlagInstance> Flags { get; set; } = new List<FlagInstance>();
        public List<FlagCategory> FlagCategories { get; set; } = new List<FlagCategory>();
        public List<SequenceDefinition> SequenceDefinitions { get; set; } = new List<SequenceDefinition>();
        public List<SurfaceWaterManagement> SurfaceWaterManagements { get; set; } = new List<SurfaceWaterManagement>();
        public List<ReferenceLayer> ReferenceLayers { get; set; } = new List<ReferenceLayer>();
        public List<RTKAssignment> RTKAssignments { get; set; } = new List<RTKAssignment>();
        public List<RTKBaseStation> RTKBaseStations { get; set; } = new List<RTKBaseStation>();
        public List<Season> Seasons { get; set; } = new List<Season>();
        public List<SettingsConfiguration> SettingsConfigurations { get; set; } = new List<SettingsConfiguration>();
        public List<TrackSet> TrackSets { get; set; } = new List<TrackSet>();
        public List<RowSense> RowSenses { get; set; } = new List<RowSense>();
        public List<Crop> Crops { get; set; } = new List<Crop>();
        public Products Products { get; set; } = new Products();
        public List<ProductType> ChemicalTypes { get; set; } = new List<ProductType>();
        public List<ProductType> FertilizerTypes { get; set; } = new List<ProductType>();
        public List<ProductDetails> ProductDetails { get; set; } = new List<ProductDetails>();
        public List<Brand> Brands { get; set; } = new List<Brand>();
        public List<Machine> Machines { get; set; } = new List<Machine>();
        public List<MachineType> MachineTypes { get; set; } = new List<MachineType>();
        public List<MachineModel> MachineModels { get; set; } = new List<MachineModel>();
        public List<Implement> Implements { get; set; } = new List<Implement>();
        public List<ImplementType> ImplementTypes { get; set; } = new List<ImplementType>();
        public List<ImplementModel> ImplementModels { get; set; } = new List<ImplementModel>();
        public List<Operator> Operators { get; set; } = new List<Operator>();
        public List<Task> Tasks { get; set; } = new List<Task>();
        public List<Job> Jobs { get; set; } = new List<Job>();
        public List<WorkDefinition> WorkDefinitions { get; set; } = new List<WorkDefinition>();
        public List<UserDefinedType> UserDefinedTypes { get; set; } = new List<UserDefinedType>();
        public List<VarietyLocator> VarietyLocator { get; set; } = new List<VarietyLocator>();
        public List<Prescription> Prescriptions { get; set; } = new List<Prescription>();

        private static T Find<T>(IEnumerable<T> entities, Guid id) where T : UniqueEntity => entities?.FirstOrDefault(e => e != null && e.Id == id);

        public Client FindClient(Guid id) => Find(Clients, id);
        public Farm FindFarm(Guid id) => Find(Farms, id);
        public Field FindField(Guid id) => Find(Fields, id);
        public Crop FindCrop(long legacyId) => Crops?.FirstOrDefault(c => c.LegacyId == legacyId);
        public Task FindTask(Guid id) => Find(Tasks, id);
        public Job FindJob(Guid id) => Find(Jobs, id);
        public Machine FindMachine(Guid id) => Find(Machines, id);
        public MachineType FindMachineType(Guid id) => Find(MachineTypes, id);
        public MachineModel FindMachineModel(Guid id) => Find(MachineModels, id);
        public Implement FindImplement(Guid id) => Find(Implements, id);
        public ImplementType FindImplementType(Guid id) => Find(ImplementTypes, id);
        public ImplementModel FindImplementModel(Guid id) => Find(ImplementModels, id);
        public Operator FindOperator(Guid id) => Find(Operators, id);
        public Brand FindBrand(Guid id) => Find(Brands, id);
        public FlagCategory FindFlagCategory(Guid id) => Find(FlagCategories, id);
        public SequenceDefinition FindSequenceDefinition(Guid id) => Find(SequenceDefinitions, id);
        public Chemical FindChemical(Guid id) => Find(Products?.Chemicals, id);
        public Fertilizer FindFertilizer(Guid id) => Find(Products?.Fertilizers, id);
        public ProductMix FindProductMix(Guid id) => Find(Products?.ProductMixes, id);
        public CropVariety FindCropVariety(Guid id) => Find(Products?.CropVarieties, id);
        public ProductType FindChemicalType(Guid id) => Find(ChemicalTypes, id);
        public ProductType FindFertilizerType(Guid id) => Find(FertilizerTypes, id);
        public ProductDetails FindProductDetails(Guid id) => Find(ProductDetails, id);
        public UniqueEntity FindProduct(Guid id) => Products?.FindProduct(id);
        public UniqueEntity FindProduct(string stringGuid) => Guid.TryParse(stringGuid, out var id) ? FindProduct(id) : null;
    }
}
