namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfigMeasuredElement : EquipmentElement1, System.ICloneable {
        public object Clone() {
            RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfigMeasuredElement copy = ((RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfigMeasuredElement)(this.MemberwiseClone()));
            copy.SetReferences(copy._Item, copy.vrLatency);
            return copy;
        }
    }
}
