using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:Setup", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        Client,

        Farm,
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:Setup", IncludeInSchema = false)]
    public enum ItemChoiceType1
    {
        Crop,

        Product,

        ProductMix,

    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:Setup", IncludeInSchema = false)]
    public enum ItemChoiceType2
    {
        FieldRef,

        TrackRef,
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:Setup")]
    public enum JobStatus
    {
        Planned,

        Started,

        Interrupted,

        Completed,

        Canceled,
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:Setup")]
    public enum MaterialClassification
    {

        None,

        Liquid,

        Dry,

        Gas,
    }
    public interface ISetupModel
    {
        List<Client> Client { get; set; }
        List<Farm> Farm { get; set; }
        List<Field> Field { get; set; }
        List<Operator> Operator { get; set; }
        Inputs Inputs { get; set; }
        List<Crop> Crop { get; set; }
        List<Chemical> Chemical { get; set; }
        List<ProductType> ChemicalType { get; set; }
        List<Fertilizer> Fertilizer { get; set; }
        List<ProductType> FertilizerType { get; set; }
        List<CropVariety> CropVariety { get; set; }
        List<ProductMix> ProductMix { get; set; }
        List<WorkDescriptor> WorkDescriptor { get; set; }
        List<Job> Job { get; set; }
        List<WorkDefinition> WorkDefinition { get; set; }
        List<MachineType> MachineType { get; set; }
        List<ImplementType> ImplementType { get; set; }
        List<MachineModel> MachineModel { get; set; }
        List<ImplementModel> ImplementModel { get; set; }
        List<Machine> Machine { get; set; }
        List<Implement> Implement { get; set; }
        List<FlagCategory> FlagCategory { get; set; }
        List<FlagInstance> Flag { get; set; }
        Guidance Guidance { get; set; }
        List<Boundary> OperationalBoundary { get; set; }
        List<Prescription> Prescription { get; set; }
        List<RTKBaseStation> RTKBaseStations { get; set; }
        List<RTKAssignment> RTKAssignments { get; set; }
        List<UserDefinedType> UserDefinedType { get; set; }
        SourceInformation SourceInformation { get; set; }
        DateTime CreatedDateTime { get; set; }
        List<SettingsConfiguration> SettingsConfiguration { get; set; }
        List<RowMap> RowMap { get; set; }

        Chemical FindChemical(Guid id);
        Chemical FindChemical(String name);

        Fertilizer FindFertilizer(Guid id);
        Fertilizer FindFertilizer(String name);

        CropVariety FindCropVariety(Guid id);
        CropVariety FindCropVariety(String name);

        ProductMix FindProductMix(Guid id);
        ProductMix FindProductMix(String name);

        Client FindClient(Guid id);
        Client FindClient(String name);

        Farm FindFarm(Guid id);
        Farm FindFarm(String name);

        Field FindField(Guid id);
        Field FindField(String name);

        Operator FindOperator(Guid id);
        Operator FindOperator(String name);

        Crop FindCrop(long id);
        Crop FindCrop(String name);

        ProductType FindChemicalType(Guid id);
        ProductType FindChemicalType(String name);

        ProductType FindFertilizerType(Guid id);
        ProductType FindFertilizerType(String name);

        WorkDescriptor FindWorkDescriptor(Guid id);
        WorkDescriptor FindWorkDescriptor(String name);

        WorkDefinition FindWorkDefinition(Guid id);
        WorkDefinition FindWorkDefinition(String name);

        MachineType FindMachineType(Guid id);
        MachineType FindMachineType(String name);

        ImplementType FindImplementType(Guid id);
        ImplementType FindImplementType(String name);

        MachineModel FindMachineModel(Guid id);
        MachineModel FindMachineModel(String name);

        ImplementModel FindImplementModel(Guid id);
        ImplementModel FindImplementModel(String name);

        Machine FindMachine(Guid id);
        Machine FindMachine(String name);

        Implement FindImplement(Guid id);
        Implement FindImplement(String name);

        FlagCategory FindFlagCategory(Guid id);
        FlagCategory FindFlagCategory(String name);

        FlagInstance FindFlag(Guid id);
        FlagInstance FindFlag(String name);

        Boundary FindOperationalBoundary(Guid id);
        Boundary FindOperationalBoundary(String name);

        Prescription FindPrescription(Guid id);
        Prescription FindPrescription(String name);

        UserDefinedType FindUserDefinedType(Guid id);
        UserDefinedType FindUserDefinedType(String name);

        SettingsConfiguration FindSettingsConfiguration(Guid id);
        SettingsConfiguration FindSettingsConfiguration(String name);

        RowMap FindRowMap(Guid id);
        RowMap FindRowMap(String name);
    }
}
