namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
    using System.Collections.Generic;
    
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class RCDTransportLogFileRCDTransportLogBlock : ITransportLogBlock, IEntityProcessor {
        
        [System.Xml.Serialization.XmlElementAttribute("ConfigBlock")]
        public RCDTransportLogFileRCDTransportLogBlockConfigBlock _ConfigBlock;
        
        [System.Xml.Serialization.XmlElementAttribute("LogDataBlock")]
        public RCDTransportLogFileRCDTransportLogBlockLogDataBlock _LogDataBlock;
        
        private TransportLogBlockSpatialShapeLayer _spatialLayer;
        
        private ITransportLogSessionConfig _sessionConfig;
        
        private RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log.INavigationReference _activeRef;

        /// <summary>
        ///The spatial layer used for accessing all spatial data.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.Browsable(false)]
        public ITransportLogBlockSpatialShapeLayer SpatialLayer {
            get {
                return _spatialLayer;
            }
        }
        
        /// <summary>
        ///References to the contractor documents transport log session meters
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(CollectionConverter<ITransportMeter>))]
        public System.Collections.Generic.IList<ITransportMeter> Meters {
            get {
                return _meters.AsReadOnly();
            }
        }
        
        /// <summary>
        ///The configuration block contained in this log.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ITransportLogConfigurationBlock ConfigBlock {
            get {
                return this._ConfigBlock;
            }
        }
        
        /// <summary>
        ///Disallowed use of this method.
        ///</summary>
        public void SetReferences() {
            // we don't want to support this 
            // as it has lost the required session config state
            throw new System.NotSupportedException();
        }
        
        /// <summary>
        ///Set references for the current entity and its children.
        ///</summary>
        /// <param name="sessionConfig">
        ///Setup object containing all available setup entities.
        ///</param>
        public void SetReferences(ITransportLogSessionConfig sessionConfig) {
            ModelUtil.SetReferences(this._ConfigBlock);
            _sessionConfig = sessionConfig;
            _activeRef = sessionConfig.ActiveNavigationReference;
            _spatialLayer = new TransportLogBlockSpatialShapeLayer();
            foreach (ITransportMeter srcMeter in sessionConfig.Meters) {
                RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfig meter = ((RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfig)((RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfig)(srcMeter)).Clone());
                _meters.Add(meter);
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
            if ((this._ConfigBlock != null)) {
                this._ConfigBlock.ValidateReferences(errors);
            }
            return (errors.Count == 0);
        }
        
        internal RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log.INavigationReference ActiveNavigationReference {
            get {
                return _activeRef;
            }
        }
        
        internal ITransportLogSessionConfig SessionConfig {
            get {
                return _sessionConfig;
            }
        }

        private List<ITransportMeter> _meters = new List<ITransportMeter>();
    }
}
