namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using System;

    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigAssociation : IRcdEntityProcessor, IEntityProcessor {
        
        [System.Xml.Serialization.XmlElementAttribute("ClientRef", typeof(EntityReplicationRefType))]
        [System.Xml.Serialization.XmlElementAttribute("FarmRef", typeof(EntityReplicationRefType))]
        [System.Xml.Serialization.XmlElementAttribute("JobRef", typeof(EntityReplicationRefType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("_ItemElementName")]
        public EntityReplicationRefType _Item;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 _ItemElementName;
        
        private IClient _client;
        
        private IFarm _farm;
        
        private IJob _job;
        
        /// <summary>
        ///Is this association a client?
        ///</summary>
        public bool IsClientAssociation {
            get {
                return (_client != null);
            }
        }
        
        /// <summary>
        ///The client linked to this association.
        ///</summary>
        public IClient Client {
            get {
                return this._client;
            }
        }
        
        /// <summary>
        ///Is this association a farm?
        ///</summary>
        public bool IsFarmAssociation {
            get {
                return (_farm != null);
            }
        }
        
        /// <summary>
        ///The farm linked to this association.
        ///</summary>
        public IFarm Farm {
            get {
                return this._farm;
            }
        }
        
        /// <summary>
        ///Is this association a job?
        ///</summary>
        public bool IsJobAssociation {
            get {
                return (_job != null);
            }
        }
        
        /// <summary>
        ///The job linked to this association.
        ///</summary>
        public IJob Job {
            get {
                return this._job;
            }
        }
        
        /// <summary>
        ///Disallowed use of this method.
        ///</summary>
        public void SetReferences() {
            // we don't want to support this 
            // as it has lost the required setup state
            throw new System.NotSupportedException();
        }
        
        /// <summary>
        ///Set references for the current entity and its children.
        ///</summary>
        /// <param name="setup">
        ///Setup object containing all available setup entities.
        ///</param>
        public void SetReferences(ISetup setup) {
            if ((this._ItemElementName == ItemChoiceType2.ClientRef)) {
                this._client = setup.FindClient(new System.Guid(this._Item.eridRef));
            }
            else {
                if ((this._ItemElementName == ItemChoiceType2.FarmRef)) {
                    this._farm = setup.FindFarm(new System.Guid(this._Item.eridRef));
                }
                else {
                    if ((this._ItemElementName == ItemChoiceType2.JobRef)) {
                        this._job = setup.FindJob(new System.Guid(this._Item.eridRef));
                    }
                }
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
            return true;
        }
    }
}
