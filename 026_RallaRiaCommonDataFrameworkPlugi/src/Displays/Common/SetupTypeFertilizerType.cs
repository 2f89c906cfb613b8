namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using RallaRia.CommonDataFramework.Plugins.RCD.Core;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeFertilizerType : EntityReplicationNamedType, IProductType
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int refAttributeID;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refAttributeIDSpecified;

        public SetupTypeFertilizerType() : base()
        {
        }

        public SetupTypeFertilizerType(System.Guid id, System.Guid hostID)
            : base(id, hostID)
        {
            refAttributeID = -1;
            refAttributeIDSpecified = false;
        }

        [DisplayName("Reference ID")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int RefID
        {
            get
            {
                if (!refAttributeIDSpecified)
                {
                    return -1;
                }
                return refAttributeID;
            }
            set
            {
                refAttributeID = value;
                refAttributeIDSpecified = value != -1;
            }
        }

        internal static SetupTypeFertilizerType Create(IProductType entity)
        {
            return (SetupTypeFertilizerType)((SetupTypeFertilizerType)(entity)).MemberwiseClone();
        }

    }
}
