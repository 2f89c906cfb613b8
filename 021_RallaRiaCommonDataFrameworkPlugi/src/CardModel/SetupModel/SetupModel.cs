namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.ObjectModel;
    using System;
    using System.ComponentModel;
    
	[Serializable()]
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    public class SetupModel : ISetupModel
    {
        [XmlElementAttribute("Client")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Client>))]
        public virtual List<Client> Client { get; set; }

        [XmlElementAttribute("Farm")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Farm>))]
        public virtual List<Farm> Farm { get; set; }

        [XmlElementAttribute("Field")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Field>))]
        public virtual List<Field> Field { get; set; }

        [XmlElementAttribute("Operator")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Operator>))]
        public virtual List<Operator> Operator { get; set; }

        [XmlElementAttribute("Inputs")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual Inputs Inputs { get; set; }

        [XmlElementAttribute("Crop")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Crop>))]
        public virtual List<Crop> Crop { get; set; }

        [XmlElementAttribute("ChemicalType")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<ProductType>))]
        public virtual List<ProductType> ChemicalType { get; set; }

        [XmlElementAttribute("FertilizerType")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<ProductType>))]
        public virtual List<ProductType> FertilizerType { get; set; }

        [XmlElementAttribute("WorkDescriptor")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<WorkDescriptor>))]
        public virtual List<WorkDescriptor> WorkDescriptor { get; set; }

        [XmlElementAttribute("Job")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Job>))]
        public virtual List<Job> Job { get; set; }

        [XmlElementAttribute("WorkDefinition")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<WorkDefinition>))]
        public virtual List<WorkDefinition> WorkDefinition { get; set; }

        [XmlElementAttribute("MachineType")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<MachineType>))]
        public virtual List<MachineType> MachineType { get; set; }

        [XmlElementAttribute("ImplementType")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<ImplementType>))]
        public virtual List<ImplementType> ImplementType { get; set; }

        [XmlElementAttribute("MachineModel")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<MachineModel>))]
        public virtual List<MachineModel> MachineModel { get; set; }

        [XmlElementAttribute("ImplementModel")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<ImplementModel>))]
        public virtual List<ImplementModel> ImplementModel { get; set; }

        [XmlElementAttribute("Machine")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Machine>))]
        public virtual List<Machine> Machine { get; set; }

        [XmlElementAttribute("Implement")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Implement>))]
        public virtual List<Implement> Implement { get; set; }

        [XmlElementAttribute("FlagCategory")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<FlagCategory>))]
        public virtual List<FlagCategory> FlagCategory { get; set; }

        [XmlElementAttribute("Flag")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<FlagInstance>))]
        public virtual List<FlagInstance> Flag { get; set; }

        [XmlElementAttribute("Guidance")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual Guidance Guidance { get; set; }

        [XmlElementAttribute("OperationalBoundary")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Boundary>))]
        public virtual List<Boundary> OperationalBoundary { get; set; }

        [XmlElementAttribute("Prescription")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Prescription>))]
        public virtual List<Prescription> Prescription { get; set; }

        [XmlElementAttribute("RTKBaseStations")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<RTKBaseStation>))]
        public virtual List<RTKBaseStation> RTKBaseStations { get; set; }

        [XmlElementAttribute("RTKAssignments")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<RTKAssignment>))]
        public virtual List<RTKAssignment> RTKAssignments { get; set; }

        [XmlElementAttribute("UserDefinedType")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<UserDefinedType>))]
        public virtual List<UserDefinedType> UserDefinedType { get; set; }

        [XmlElementAttribute("SourceInformation")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual SourceInformation SourceInformation { get; set; }

        [XmlElementAttribute("CreatedDateTime")]
        public DateTime CreatedDateTime { get; set; }

        [XmlElementAttribute("SettingsConfiguration")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<SettingsConfiguration>))]
        public virtual List<SettingsConfiguration> SettingsConfiguration { get; set; }

        [XmlElementAttribute("RowMap")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<RowMap>))]
        public virtual List<RowMap> RowMap { get; set; }

        [XmlElementAttribute("Season")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Season>))]
        public virtual List<Season> Season { get; set; }

        [XmlElementAttribute("VarietyLocator")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<VarietyLocator>))]
        public virtual List<VarietyLocator> VarietyLocator { get; set; }

        [XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
        public virtual List<XmlAttribute> AnyAttr { get; set; }

        public SetupModel()
        { }

        public List<Chemical> Chemical { get; set; }
        public List<Fertilizer> Fertilizer { get; set; }
        public List<CropVariety> CropVariety { get; set; }
	    public List<ProductMix> ProductMix { get; set; }

        public Chemical FindChemical(Guid id)
        {
            return Chemical.FindById(id);
        }

        public Chemical FindChemical(string name)
        {
            return Chemical.FindByName(name);
        }

        public Fertilizer FindFertilizer(Guid id)
        {
            return Fertilizer.FindById(id);
        }

        public Fertilizer FindFertilizer(string name)
        {
            return Fertilizer.FindByName(name);
        }

        public CropVariety FindCropVariety(Guid id)
        {
            return CropVariety.FindById(id);
        }

        public CropVariety FindCropVariety(string name)
        {
            return CropVariety.FindByName(name);
        }
        
        public ProductMix FindProductMix(Guid id)
        {
            return ProductMix.FindById(id);
        }

        public ProductMix FindProductMix(string name)
        {
            return ProductMix.FindByName(name);
        }

        public Client FindClient(Guid id)
        {
            return Client.FindById(id);
        }

        public Client FindClient(string name)
        {
            return Client.FindByName(name);
        }

        public Farm FindFarm(Guid id)
        {
            return Farm.FindById(id);
        }

        public Farm FindFarm(string name)
        {
            return Farm.FindByName(name);
        }

        public Field FindField(Guid id)
        {
            return Field.FindById(id);
        }

        public Field FindField(string name)
        {
            return Field.FindByName(name);
        }

        public Operator FindOperator(Guid id)
        {
            return Operator.FindById(id);
        }

        public Operator FindOperator(string name)
        {
            return Operator.FindByName(name);
        }

        public Crop FindCrop(long id)
        {
            return Crop.FindById(id);
        }

        public Crop FindCrop(string name)
        {
            return Crop.FindByName(name);
        }

        public ProductType FindChemicalType(Guid id)
        {
            return ChemicalType.FindById(id);
        }

        public ProductType FindChemicalType(string name)
        {
            return ChemicalType.FindByName(name);
        }

        public ProductType FindFertilizerType(Guid id)
        {
            return FertilizerType.FindById(id);
        }

        public ProductType FindFertilizerType(string name)
        {
            return FertilizerType.FindByName(name);
        }

        public WorkDescriptor FindWorkDescriptor(Guid id)
        {
            return WorkDescriptor.FindById(id);
        }

        public WorkDescriptor FindWorkDescriptor(string name)
        {
            return WorkDescriptor.FindByName(name);
        }

        public WorkDefinition FindWorkDefinition(Guid id)
        {
            return WorkDefinition.FindById(id);
        }

        public WorkDefinition FindWorkDefinition(string name)
        {
            return WorkDefinition.FindByName(name);
        }

        public MachineType FindMachineType(Guid id)
        {
            return MachineType.FindById(id);
        }

        public MachineType FindMachineType(string name)
        {
            return MachineType.FindByName(name);
        }

        public ImplementType FindImplementType(Guid id)
        {
            return ImplementType.FindById(id);
        }

        public ImplementType FindImplementType(string name)
        {
            return ImplementType.FindByName(name);
        }

        public MachineModel FindMachineModel(Guid id)
        {
            return MachineModel.FindById(id);
        }

        public MachineModel FindMachineModel(string name)
        {
            return MachineModel.FindByName(name);
        }

        public ImplementModel FindImplementModel(Guid id)
        {
            return ImplementModel.FindById(id);
        }

        public ImplementModel FindImplementModel(string name)
        {
            return ImplementModel.FindByName(name);
        }

        public Machine FindMachine(Guid id)
        {
            return Machine.FindById(id);
        }

        public Machine FindMachine(string name)
        {
            return Machine.FindByName(name);
        }

        public Implement FindImplement(Guid id)
        {
            return Implement.FindById(id);
        }

        public Implement FindImplement(string name)
        {
            return Implement.FindByName(name);
        }

        public FlagCategory FindFlagCategory(Guid id)
        {
            return FlagCategory.FindById(id);
        }

        public FlagCategory FindFlagCategory(string name)
        {
            return FlagCategory.FindByName(name);
        }

        public FlagInstance FindFlag(Guid id)
        {
            return Flag.FindById(id);
        }

        public FlagInstance FindFlag(string name)
        {
            return Flag.FindByName(name);
        }

        public Boundary FindOperationalBoundary(Guid id)
        {
            return OperationalBoundary.FindById(id);
        }

        public Boundary FindOperationalBoundary(string name)
        {
            return OperationalBoundary.FindByName(name);
        }

        public Prescription FindPrescription(Guid id)
        {
            return Prescription.FindById(id);
        }

        public Prescription FindPrescription(string name)
        {
            return Prescription.FindByName(name);
        }

        public UserDefinedType FindUserDefinedType(Guid id)
        {
            return UserDefinedType.FindById(id);
        }

        public UserDefinedType FindUserDefinedType(string name)
        {
            return UserDefinedType.FindByName(name);
        }

        public SettingsConfiguration FindSettingsConfiguration(Guid id)
        {
            return SettingsConfiguration.FindById(id);
        }

        public SettingsConfiguration FindSettingsConfiguration(string name)
        {
            return SettingsConfiguration.FindByName(name);
        }

        public RowMap FindRowMap(Guid id)
        {
            return RowMap.FindById(id);
        }

        public RowMap FindRowMap(string name)
        {
            return RowMap.FindByName(name);
        }	
	}
}
