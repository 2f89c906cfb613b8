namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using System.Collections.Generic;
    using IEntity = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.IEntity<System.Guid>;
    
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfig : EntityReplicationType, ITransportLogSessionConfig, IEntity {
        
        [System.Xml.Serialization.XmlElementAttribute("MeterConfig")]
        public RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfig[] _MeterConfig;
        
        [System.Xml.Serialization.XmlElementAttribute("NavigationReference")]
        public EquipmentReferencePointType1[] _NavigationReference;
        
        [System.Xml.Serialization.XmlElementAttribute("Association")]
        public RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigAssociation _Association;
        
        [System.Xml.Serialization.XmlElementAttribute("TaskRef")]
        public EntityReplicationRefType _TaskRef;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeColumnID;

        private ITask _task;

        private IList<ITransportMeter> _meters = new List<ITransportMeter>();

        private IList<INavigationReference> _navReferences = new List<INavigationReference>();

        /// <summary>
        ///A collection of meters associated with this session.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(CollectionConverter<ITransportMeter>))]
        public IList<ITransportMeter> Meters {
            get {
                return _meters;
            }
        }
        
        /// <summary>
        ///A collection of navigation references associated with this session.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(CollectionConverter<INavigationReference>))]
        public IList<INavigationReference> NavigationReferences {
            get {
                return _navReferences;
            }
        }
        
        /// <summary>
        ///Is this log associated with a client.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsClientAssociation {
            get {
                return (Client != null);
            }
        }
        
        /// <summary>
        ///The client entity with which his log is associated.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IClient Client {
            get {
                if ((_Association == null)) {
                    return null;
                }
                return _Association.Client;
            }
        }
        
        /// <summary>
        ///Is this log associated with a farm.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFarmAssociation {
            get {
                return (Farm != null);
            }
        }
        
        /// <summary>
        ///The farm entity with which his log is associated.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IFarm Farm {
            get {
                if ((_Association == null)) {
                    return null;
                }
                return _Association.Farm;
            }
        }
        
        /// <summary>
        ///Is this log associated with a job.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsJobAssociation {
            get {
                return (Job != null);
            }
        }
        
        /// <summary>
        ///The job entity with which his log is associated.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IJob Job {
            get {
                if ((_Association == null)) {
                    return null;
                }
                return _Association.Job;
            }
        }
        
        /// <summary>
        ///The task entity with which this log is associated.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ITask Task {
            get {
                return _task;
            }
        }
        
        /// <summary>
        ///The active navigation reference.
        ///</summary>
        [System.ComponentModel.DisplayName("Active Navigation Reference")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public INavigationReference ActiveNavigationReference {
            get {
                return GetActiveNavigationReference();
            }
        }

        /// <summary>
        ///The column name of the time column in the binary data file.
        ///</summary>
        [System.ComponentModel.DisplayName("Time Column Name")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TimeColumnName {
            get {
                return timeColumnID;
            }
        }
        
        /// <summary>
        ///Overrides the method defined in the base class 
        ///for entity specific reference handling.
        ///</summary>
        /// <param name="setup">
        ///Setup object containing all available setup entities.
        ///</param>
        public override void SetReferences(ISetup setup) {
            base.SetReferences();
            // client association
            ModelUtil.SetReferences(_Association, setup);
            // process meter configs
            IEntityProcessor[] cols;
            cols = _MeterConfig;
            ModelUtil.SetReferences(cols);
            // process navigation references
            cols = _NavigationReference;
            ModelUtil.SetReferences(cols);
            // process task ref
            if (_TaskRef!= null) {
                _task = setup.FindTask(new System.Guid(_TaskRef.eridRef));
            }
            // create readonly lists
            _meters = ModelUtil.CreateReadOnlyList<ITransportMeter>(_MeterConfig);
            _navReferences = ModelUtil.CreateReadOnlyList<INavigationReference>(_NavigationReference);
        }
        
        /// <summary>
        ///Overrides the method defined in the base class 
        ///for entity specific reference validation.
        ///</summary>
        /// <param name="errors">
        ///A string collection holding validation errors.
        ///</param>
        /// <returns>
        ///True if valid; otherwise false.
        ///</returns>
        public override bool ValidateReferences(System.Collections.Generic.ICollection<string> errors) {
            base.ValidateReferences(errors);
            IEntityProcessor[] cols;
            cols = _MeterConfig;
            ModelUtil.ValidateReferences(cols, errors);
            cols = _NavigationReference;
            ModelUtil.ValidateReferences(cols, errors);
            return (errors.Count == 0);
        }
        
        private INavigationReference GetActiveNavigationReference() {
            if (_NavigationReference != null) {
                foreach (EquipmentReferencePointType1 navRef in _NavigationReference) {
                    // active nav ref defined in the field navigation enum
                    if ((navRef.NavigationType != null) && (navRef.NavigationType.EnumerationMember.DomainTag == 5141)) {
                        // make a copy to not expose the element directly
                        return (EquipmentReferencePointType1)navRef.Clone();
                    }
                }
            }
            return null;
        }
    }
}
