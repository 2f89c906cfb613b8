using System;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>
    /// A flag entity.    
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategory("code")]
    public abstract class FlagType
        : EntityReplicationNamedStateType
    {
        /// <remarks/>
        protected FlagType() : base()
        {
        }

        /// <remarks/>
        protected FlagType(Guid id, Guid hostID) : base(id, hostID)
        {
        }
    }
}
