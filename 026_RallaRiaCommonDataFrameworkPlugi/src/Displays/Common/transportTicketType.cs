namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
[System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
public partial class TransportTicketType : EntityReplicationType {
    
    /// <remarks/>
    public DefinedTypeRepresentationValue dtTicketStatus;
    
    /// <remarks/>
    public DefinedTypeRepresentationValue dtTicketType;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Cargo")]
    public TransportTicketTypeCargo _Cargo;
    
    /// <remarks/>
    public VariableRepresentationValueType vrCargoWeight;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Location")]
    public TransportTicketTypeLocation _Location;
    
    /// <remarks/>
    public VariableRepresentationValueType vrMeasuredWeight;
    
    /// <remarks/>
    public DefinedTypeRepresentationValue dtMeasuredWeightStatus;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public uint sequenceID;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public System.DateTime timeStamp;
}
}
