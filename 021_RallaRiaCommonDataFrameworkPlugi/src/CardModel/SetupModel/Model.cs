namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UniqueEntity))]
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DefinedEntity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Crop))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public abstract class Entity {

        private string CreatorField;

        private System.DateTime CreationDateField;

        private bool CreationDateFieldSpecified;

        private string SourceSystemField;

        private string SourceNodeField;

        private string LastModifierField;

        private System.DateTime LastModifiedDateField;

        private bool LastModifiedDateFieldSpecified;

        private string LastModifiedSystemField;

        private string LastModifiedNodeField;

        private string SourceSystemClientIdField;

        private string LastModifiedSystemClientIdField;

        private bool ArchivedField;

        private bool ArchivedFieldSpecified;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttrField;

        [System.Xml.Serialization.XmlAttributeAttribute("Creator")]
        public string Creator {
            get {
                return this.CreatorField;
            }
            set {
                this.CreatorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("CreationDate")]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                this.CreationDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreationDateSpecified {
            get {
                return this.CreationDateFieldSpecified;
            }
            set {
                this.CreationDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("SourceSystem")]
        public string SourceSystem {
            get {
                return this.SourceSystemField;
            }
            set {
                this.SourceSystemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("SourceNode")]
        public string SourceNode {
            get {
                return this.SourceNodeField;
            }
            set {
                this.SourceNodeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("LastModifier")]
        public string LastModifier {
            get {
                return this.LastModifierField;
            }
            set {
                this.LastModifierField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("LastModifiedDate")]
        public System.DateTime LastModifiedDate {
            get {
                return this.LastModifiedDateField;
            }
            set {
                this.LastModifiedDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastModifiedDateSpecified {
            get {
                return this.LastModifiedDateFieldSpecified;
            }
            set {
                this.LastModifiedDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("LastModifiedSystem")]
        public string LastModifiedSystem {
            get {
                return this.LastModifiedSystemField;
            }
            set {
                this.LastModifiedSystemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("LastModifiedNode")]
        public string LastModifiedNode {
            get {
                return this.LastModifiedNodeField;
            }
            set {
                this.LastModifiedNodeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("SourceSystemClientId")]
        public string SourceSystemClientId {
            get {
                return this.SourceSystemClientIdField;
            }
            set {
                this.SourceSystemClientIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("LastModifiedSystemClientId")]
        public string LastModifiedSystemClientId {
            get {
                return this.LastModifiedSystemClientIdField;
            }
            set {
                this.LastModifiedSystemClientIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Archived")]
        public bool Archived {
            get {
                return this.ArchivedField;
            }
            set {
                this.ArchivedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArchivedSpecified {
            get {
                return this.ArchivedFieldSpecified;
            }
            set {
                this.ArchivedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this._anyAttrField;
            }
            set {
                this._anyAttrField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Crop))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public abstract class DefinedEntity : Entity {

        private long IdField;

        private string NameField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr1Field;

        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr1 {
            get {
                return this._anyAttr1Field;
            }
            set {
                this._anyAttr1Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class Crop : DefinedEntity {

        private VariableNumberRepresentation _WeightField;

        private VariableNumberRepresentation _StandardPayableMoistureField;

        private string VersionDelimiterField;

        private System.Collections.Generic.List<CropTranslation> CropTranslationField;

        private string VersionsEndField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr2Field;

        [System.Xml.Serialization.XmlElementAttribute("Weight", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _Weight {
            get {
                return this._WeightField;
            }
            set {
                this._WeightField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("StandardPayableMoisture", Order=1)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual VariableNumberRepresentation _StandardPayableMoisture {
            get {
                return this._StandardPayableMoistureField;
            }
            set {
                this._StandardPayableMoistureField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=2)]
        public string VersionDelimiter {
            get {
                return this.VersionDelimiterField;
            }
            set {
                this.VersionDelimiterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CropTranslation", Order=3)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<CropTranslation>))]
        public virtual System.Collections.Generic.List<CropTranslation> CropTranslation {
            get {
                return this.CropTranslationField;
            }
            set {
                this.CropTranslationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=4)]
        public string VersionsEnd {
            get {
                return this.VersionsEndField;
            }
            set {
                this.VersionsEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr2 {
            get {
                return this._anyAttr2Field;
            }
            set {
                this._anyAttr2Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class CropTranslation {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string translatedName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string locale;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public abstract class UniqueNamedEntity : UniqueEntity {

        private string NameField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr2Field;

        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr2 {
            get {
                return this._anyAttr2Field;
            }
            set {
                this._anyAttr2Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class WorkDescriptor : UniqueNamedEntity {

        private System.Collections.Generic.List<string> VersionDelimiterField;

        private string VersionsEndField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr3Field;

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get {
                return this.VersionDelimiterField;
            }
            set {
                this.VersionDelimiterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=1)]
        public string VersionsEnd {
            get {
                return this.VersionsEndField;
            }
            set {
                this.VersionsEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr3 {
            get {
                return this._anyAttr3Field;
            }
            set {
                this._anyAttr3Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public abstract class UniqueReferenceEntity : UniqueNamedEntity {

        private int ReferenceIDField;

        private bool ReferenceIDFieldSpecified;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr3Field;

        [System.Xml.Serialization.XmlAttributeAttribute("ReferenceID")]
        public int ReferenceID {
            get {
                return this.ReferenceIDField;
            }
            set {
                this.ReferenceIDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferenceIDSpecified {
            get {
                return this.ReferenceIDFieldSpecified;
            }
            set {
                this.ReferenceIDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr3 {
            get {
                return this._anyAttr3Field;
            }
            set {
                this._anyAttr3Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class UserDefinedTypeInstance : UniqueReferenceEntity {

        private System.Collections.Generic.List<string> VersionDelimiterField;

        private string VersionsEndField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr4Field;

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get {
                return this.VersionDelimiterField;
            }
            set {
                this.VersionDelimiterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=1)]
        public string VersionsEnd {
            get {
                return this.VersionsEndField;
            }
            set {
                this.VersionsEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr4 {
            get {
                return this._anyAttr4Field;
            }
            set {
                this._anyAttr4Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class UserDefinedType : UniqueReferenceEntity {

        private System.Collections.Generic.List<UserDefinedTypeInstance> UserDefinedTypeInstanceField;

        private System.Collections.Generic.List<string> VersionDelimiterField;

        private string VersionsEndField;

        private string ParentField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr4Field;

        [System.Xml.Serialization.XmlElementAttribute("UserDefinedTypeInstance", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<UserDefinedTypeInstance>))]
        public virtual System.Collections.Generic.List<UserDefinedTypeInstance> UserDefinedTypeInstance {
            get {
                return this.UserDefinedTypeInstanceField;
            }
            set {
                this.UserDefinedTypeInstanceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=1)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get {
                return this.VersionDelimiterField;
            }
            set {
                this.VersionDelimiterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=2)]
        public string VersionsEnd {
            get {
                return this.VersionsEndField;
            }
            set {
                this.VersionsEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Parent")]
        public string Parent {
            get {
                return this.ParentField;
            }
            set {
                this.ParentField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr4 {
            get {
                return this._anyAttr4Field;
            }
            set {
                this._anyAttr4Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class ProductType : UniqueReferenceEntity {

        private System.Collections.Generic.List<string> VersionDelimiterField;

        private string VersionsEndField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr4Field;

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get {
                return this.VersionDelimiterField;
            }
            set {
                this.VersionDelimiterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=1)]
        public string VersionsEnd {
            get {
                return this.VersionsEndField;
            }
            set {
                this.VersionsEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr4 {
            get {
                return this._anyAttr4Field;
            }
            set {
                this._anyAttr4Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EPAProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Fertilizer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Chemical))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CropVariety))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public abstract class Product : UniqueReferenceEntity {

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr4Field;

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr4 {
            get {
                return this._anyAttr4Field;
            }
            set {
                this._anyAttr4Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Fertilizer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Chemical))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public abstract class EPAProduct : Product {

        private bool IsCarrierField;

        private bool IsCarrierFieldSpecified;

        private string CarrierEridField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr5Field;

        [System.Xml.Serialization.XmlAttributeAttribute("IsCarrier")]
        public bool IsCarrier {
            get {
                return this.IsCarrierField;
            }
            set {
                this.IsCarrierField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCarrierSpecified {
            get {
                return this.IsCarrierFieldSpecified;
            }
            set {
                this.IsCarrierFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("CarrierErid")]
        public string CarrierErid {
            get {
                return this.CarrierEridField;
            }
            set {
                this.CarrierEridField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr5 {
            get {
                return this._anyAttr5Field;
            }
            set {
                this._anyAttr5Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class Fertilizer : EPAProduct {

        private System.Collections.Generic.List<string> VersionDelimiterField;

        private string VersionsEndField;

        private string FertilizerTypeField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr6Field;

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get {
                return this.VersionDelimiterField;
            }
            set {
                this.VersionDelimiterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=1)]
        public string VersionsEnd {
            get {
                return this.VersionsEndField;
            }
            set {
                this.VersionsEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("FertilizerType")]
        public string FertilizerType {
            get {
                return this.FertilizerTypeField;
            }
            set {
                this.FertilizerTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr6 {
            get {
                return this._anyAttr6Field;
            }
            set {
                this._anyAttr6Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class Chemical : EPAProduct {

        private System.Collections.Generic.List<string> VersionDelimiterField;

        private string VersionsEndField;

        private string ChemicalTypeField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr6Field;

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get {
                return this.VersionDelimiterField;
            }
            set {
                this.VersionDelimiterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=1)]
        public string VersionsEnd {
            get {
                return this.VersionsEndField;
            }
            set {
                this.VersionsEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ChemicalType")]
        public string ChemicalType {
            get {
                return this.ChemicalTypeField;
            }
            set {
                this.ChemicalTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr6 {
            get {
                return this._anyAttr6Field;
            }
            set {
                this._anyAttr6Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class CropVariety : Product {

        private System.Collections.Generic.List<string> VersionDelimiterField;

        private string VersionsEndField;

        private long CropField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr5Field;

        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=0)]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))]
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get {
                return this.VersionDelimiterField;
            }
            set {
                this.VersionDelimiterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=1)]
        public string VersionsEnd {
            get {
                return this.VersionsEndField;
            }
            set {
                this.VersionsEndField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Crop")]
        public long Crop {
            get {
                return this.CropField;
            }
            set {
                this.CropField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr5 {
            get {
                return this._anyAttr5Field;
            }
            set {
                this._anyAttr5Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MachineType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImplementType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public abstract class EquipmentType : UniqueReferenceEntity {

        private System.Collections.Generic.List<System.Xml.XmlAttribute> _anyAttr4Field;

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))]
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr4 {
            get {
                return this._anyAttr4Field;
            }
            set {
                this._anyAttr4Field = value;
            }
        }
    }
}
