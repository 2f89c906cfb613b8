// Written for 026 (xsd.exe's enums for these schema types are missing): the value lists of the RCD schema
// types that the generated classes hold, with the values their code names.
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    // Value types of the RCD schemas.

    [XmlType(Namespace = "urn:schemas-rallaria-com:SpatialTypes")]
    public enum SpatialItemSpatialGeometryType
    {
        /// <summary>
        /// The member names are the values written to and read from the files, case included, so
        /// renaming a member changes the file format.
        /// </summary>
        point,
        line,
        polygon,
        rasterGrid
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    public enum EquipmentPositionType
    {
        front,
        rear,
        left,
        right,
        middle,
        top,
        other
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldFlags")]
    public enum SpatialCatalogSpatialItemsFlagSessionLayerFlagMode
    {
        point,
        line,
        area
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public enum JobTypeStatus
    {
        Planned,
        Started,
        Interrupted,
        Completed,
        Canceled
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public enum JobFieldRefTypeStatus
    {
        /// <summary>
        /// Unlike JobTypeStatus, this type has no Canceled.
        /// </summary>
        Planned,
        Started,
        Interrupted,
        Completed
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public enum ProductTypeMaterialClassification
    {
        Dry,
        Liquid,
        Gas
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public enum ProductMixTypeMaterialClassification
    {
        /// <summary>
        /// These are the same values as ProductTypeMaterialClassification, but in a separate type.
        /// Converting between the two goes by name.
        /// </summary>
        Dry,
        Liquid,
        Gas
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public enum JobTypeNonLogTimeTimeRecordType
    {
        Preparation,
        Travel
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    public enum InitialBlockTypeLogTaskRegionTaskMeasurementsTaskMeasurementType
    {
        machineInfo,
        observation,
        weather
    }

    // Choice identifiers: the element names of each xs:choice.

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        productDetailsProductType,
        productDetailsSeedType
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:TransportLogFile", IncludeInSchema = false)]
    public enum ItemChoiceType1
    {
        CustomLocation,
        FieldRef,
        LoadDestinationRef
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:TransportLogFile", IncludeInSchema = false)]
    public enum ItemChoiceType2
    {
        ClientRef,
        FarmRef,
        JobRef
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        vrLinearFitDrainOffset,
        vrLinearFitDrainSlope,
        vrMaxBestFitDrainCutDepth,
        vrMaxBestFitDrainSlope,
        vrMinBestFitDrainCutDepth,
        vrMinBestFitDrainSlope
    }

    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup", IncludeInSchema = false)]
    public enum Item1ChoiceType
    {
        vrFunctionActivationDistance,
        vrFunctionActivationTime
    }
}
