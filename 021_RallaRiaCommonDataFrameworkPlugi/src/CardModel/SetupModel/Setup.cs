namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel {
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.ObjectModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class Boundary : SpatialItem {
        
        [System.Xml.Serialization.XmlElementAttribute("HeadlandOffset", Order=0)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<HeadlandOffset>))] 
        public virtual System.Collections.Generic.List<HeadlandOffset> HeadlandOffset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OperationType", Order=1)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual DefinedValueRepresentation _OperationType {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=2)]
        public string VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DatumReference", Order=3)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<GPSDatumReference>))] 
        public virtual System.Collections.Generic.List<GPSDatumReference> DatumReference {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=4)]
        public string VersionsEnd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TaggedEntity")]
        public string TaggedEntity {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Crop")]
        public long Crop {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CropSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr3 {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class HeadlandOffset {
        
        [System.Xml.Serialization.XmlElementAttribute("ConstantOffset", typeof(VariableNumberRepresentation))]
        [System.Xml.Serialization.XmlElementAttribute("TopBottomOffsets", typeof(TopBottomOffsets))]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual object Item {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("OffsetId")]
        public long OffsetId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class TopBottomOffsets {
        
        [System.Xml.Serialization.XmlElementAttribute("TopOffset")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _TopOffset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BottomOffset")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _BottomOffset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Heading")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _Heading {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class GPSDatumReference {
        
        [System.Xml.Serialization.XmlElementAttribute("GPSDatum")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual GPSDatum GPSDatum {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("DatumId")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual uint DatumId {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class GPSDatum {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HorizontalUncertainty_mm;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizontalUncertainty_mmSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int VerticalUncertainty_mm;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerticalUncertainty_mmSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("CurrentActiveDatum")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual DefinedValueRepresentation _CurrentActiveDatum {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CurrentActiveEpochTime")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _CurrentActiveEpochTime {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BaseLocation")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual ThreeDPoint BaseLocation {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Status")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual DefinedValueRepresentation _Status {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReferenceDatum")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual DefinedValueRepresentation _ReferenceDatum {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReferenceEpochTime")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _ReferenceEpochTime {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReferencePositionOffsets")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual ThreeDPoint ReferencePositionOffsets {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DatumCreationTime")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _DatumCreationTime {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore")]
        public string VersionsEnd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("DatumUuid")]
        public string DatumUuid {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("SerialNumber")]
        public string SerialNumber {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class Prescription : NamedSpatialItem {
        
        [System.Xml.Serialization.XmlElementAttribute("PrescriptionLayer", Order=0)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<PrescriptionLayer>))] 
        public virtual System.Collections.Generic.List<PrescriptionLayer> PrescriptionLayer {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=1)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=2)]
        public string VersionsEnd {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("TaggedEntity")]
        public string TaggedEntity {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr4 {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class Field : NamedSpatialItem {
        
        [System.Xml.Serialization.XmlElementAttribute("Client", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Farm", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual ItemChoiceType ItemElementName {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=2)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=3)]
        public string VersionsEnd {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr4 {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class CircleTrack : TrackData {
        
        [System.Xml.Serialization.XmlElementAttribute("SaveMethod", Order=0)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual DefinedValueRepresentation _SaveMethod {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CenterPoint", Order=1)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual Point CenterPoint {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RadiusOffset", Order=2)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _RadiusOffset {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RadialHeading", Order=3)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _RadialHeading {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CircleEdgeRadius", Order=4)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _CircleEdgeRadius {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OriginalTrackSpacing", Order=5)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _OriginalTrackSpacing {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=6)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=7)]
        public string VersionsEnd1 {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr5 {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class AdaptiveCurves : TrackData {
        
        [System.Xml.Serialization.XmlElementAttribute("ReferenceLatitude", Order=0)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _ReferenceLatitude {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReferenceLongitude", Order=1)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _ReferenceLongitude {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=2)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=3)]
        public string VersionsEnd1 {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr5 {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class ABLine : TrackData {
        
        [System.Xml.Serialization.XmlElementAttribute("APoint", Order=0)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual Point APoint {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BPoint", Order=1)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual Point BPoint {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SaveMethod", Order=2)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual DefinedValueRepresentation _SaveMethod {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Heading", Order=3)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _Heading {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OriginalTrackSpacing", Order=4)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual VariableNumberRepresentation _OriginalTrackSpacing {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionDelimiter", Namespace="urn:schemas-rallaria-com:SetupCore", Order=5)]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<string>))] 
        public virtual System.Collections.Generic.List<string> VersionDelimiter1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VersionsEnd", Namespace="urn:schemas-rallaria-com:SetupCore", Order=6)]
        public string VersionsEnd1 {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr5 {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class Guidance {
        
        [System.Xml.Serialization.XmlElementAttribute("Tracks")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
        public virtual Tracks Tracks {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TrackSet")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<TrackSet>))] 
        public virtual System.Collections.Generic.List<TrackSet> TrackSet {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))] 
    public class Products {
        
        [System.Xml.Serialization.XmlElementAttribute("Chemical")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Chemical>))] 
        public virtual System.Collections.Generic.List<Chemical> Chemical {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CropVariety")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<CropVariety>))] 
        public virtual System.Collections.Generic.List<CropVariety> CropVariety {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Fertilizer")]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<Fertilizer>))] 
        public virtual System.Collections.Generic.List<Fertilizer> Fertilizer {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        [System.ComponentModel.TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<System.Xml.XmlAttribute>))] 
        public virtual System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get;
            set;
        }
    }
}
