namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [TypeConverter( typeof( ExpandableObjectWithoutDisplayConverter ) )]
    public abstract class EntityDefinedNamedStateType :
        EntityDefinedNamedType
    {
        /// <remarks/>
        [XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool active;

        protected EntityDefinedNamedStateType(int id, Guid hostID) : base(id, hostID)
        {
            this.active = true;
        }

         [XmlIgnoreAttribute()]
        public bool Active 
         { get {return this.active;  }    set   {this.active = value;  }  }
        
        public EntityDefinedNamedStateType() 
        {
            this.active = true;    
        }
        
    }
}
