namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UniqueNamedEntity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WorkDescriptor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UniqueReferenceEntity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserDefinedTypeInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserDefinedType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Product))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EPAProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Fertilizer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Chemical))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CropVariety))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EquipmentType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MachineType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImplementType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrackSet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Season))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SettingsConfiguration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RowMap))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductMix))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PrescriptionLayer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Operator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MachineModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WorkDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Job))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImplementModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FlagCategory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Farm))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Equipment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Machine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Implement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Client))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SpatialItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VarietyLocator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedSpatialItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrackData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CircleTrack))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdaptiveCurves))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ABLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ABCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Prescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Field))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FlagInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Boundary))]
    public abstract class UniqueEntity : Entity {

        [System.Xml.Serialization.XmlAttributeAttribute("StringGuid")]
        public string StringGuid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(global::RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr1 {
            get;
            set;
        }

        protected UniqueEntity()
        {
        }
    }
}
