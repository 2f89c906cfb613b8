namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Models.RCD.Setup;

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [TypeConverter( typeof( ExpandableObjectWithoutDisplayConverter ) )]
    [XmlInclude(typeof(EntityDefinedNamedStateType))]
    public abstract class EntityDefinedNamedType :
        EntityDefinedType, Models.RCD.INamedEntity<int>, IRcdEntityProcessor
    {
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string name;

        protected EntityDefinedNamedType() : this(-1, Guid.Empty) { }

        private Guid _hostID = Guid.Empty;
        private bool _cachedVariablesInitialized = false;

        protected EntityDefinedNamedType(int identifier, Guid hostID)
        {
            this.id = identifier;
            this.sourceNode = ModelUtil.ConvertGuid(hostID);

            InitCachedVariables();
        }

        [XmlIgnore()]
        public int ID 
        { 
            get { return this.id; }
            set
            {
                if (value < 0)
                {
                    // must be non-negative
                    throw new ArgumentOutOfRangeException("ID");
                }

                this.id = value;
            }
        }

        [XmlIgnore()]
        [DisplayName("Host ID")]
        public Guid HostID
        { 
            get { if (!_cachedVariablesInitialized) InitCachedVariables(); return _hostID; }
            set { _hostID = value; this.sourceNode = ModelUtil.ConvertGuid(value); }
        }

        [XmlIgnore()]
        [DisplayName("Last Modified")]
        public DateTime LastModified 
        { 
            get { return this.lastModified; } 
            set { this.lastModified = value; }
        }

        [XmlIgnore()]
        public string Name
        {
            get { return this.name; }
            set
            {
                ModelUtil.VerifyName(value);
                this.name = value;
            }
        }

        public virtual void SetReferences (ISetup setup)
        {
            SetReferences();
        }

        
        public virtual void SetReferences ()
        {
            InitCachedVariables ();
        }

        public virtual bool ValidateReferences (ICollection<string> errors)
        {
            return true;
        }

        private void InitCachedVariables()
        {
            _hostID = !string.IsNullOrEmpty(this.sourceNode) ? new Guid(this.sourceNode) : Guid.Empty;

            _cachedVariablesInitialized = true;
        }
    }
}
