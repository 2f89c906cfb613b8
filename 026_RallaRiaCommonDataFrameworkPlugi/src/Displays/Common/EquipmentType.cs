using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>
    /// The equipment element defines a physical piece of equipment up and including individual sections.   
    /// </summary>
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategory("code")]
    public abstract class EquipmentType
        : EntityReplicationNamedStateType
    {
        [XmlAttribute]
        public string serialNumber;

        /// <remarks/>
        [XmlAttribute("ISONAME")]
        public string _ISONAME;

        /// <remarks/>
        protected EquipmentType() : base()
        {
        }

        /// <remarks/>
        protected EquipmentType(Guid id, Guid hostID) : base(id, hostID)
        {
        }
    }
}
