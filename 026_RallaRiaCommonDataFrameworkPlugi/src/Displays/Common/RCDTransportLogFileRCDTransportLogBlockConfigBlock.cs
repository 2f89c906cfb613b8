namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class RCDTransportLogFileRCDTransportLogBlockConfigBlock : ITransportLogConfigurationBlock, IEntityProcessor {
        
        [System.Xml.Serialization.XmlElementAttribute("Setup")]
        public SetupType _Setup;
        
        [System.Xml.Serialization.XmlElementAttribute("TransportSessionConfig")]
        public RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfig _TransportSessionConfig;
        
        [System.Xml.Serialization.XmlElementAttribute("TransportTicket")]
        public TransportTicketType _TransportTicket;
        
        /// <summary>
        ///The setup element contained in this configuration block.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISetup Setup {
            get {
                return this._Setup;
            }
        }
        
        /// <summary>
        ///The transport ticket element contained in this configuration block.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ITransportTicket Ticket {
            get {
                return this._TransportTicket;
            }
        }
        
        /// <summary>
        ///Set references for the current entity and its children.
        ///</summary>
        public void SetReferences() {
            ModelUtil.SetReferences(this._Setup);
            if ((this._TransportTicket != null)) {
                this._TransportTicket.SetReferences(_Setup);
            }
        }
        
        /// <summary>
        ///Validates this entities references.
        ///</summary>
        /// <param name="errors">
        ///A string collection holding validation errors.
        ///</param>
        /// <returns>
        ///True if valid; otherwise false.
        ///</returns>
        public bool ValidateReferences(System.Collections.Generic.ICollection<string> errors) {
            if ((this._TransportTicket != null)) {
                this._TransportTicket.ValidateReferences(errors);
            }
            return (errors.Count == 0);
        }
    }
}
