namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
    using RallaRia.CommonDataFramework.Plugins.RCD.Core;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using System;
    using System.ComponentModel;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeField : FieldType, IField
    {

        public SetupTypeField() : base()
        {
        }

        public SetupTypeField(System.Guid id, System.Guid hostID)
            : base(id, hostID)
        {
            active = true;
        }

        internal static SetupTypeField Create(IField entity)
        {
            return (SetupTypeField)((SetupTypeField)(entity)).MemberwiseClone();
        }
    }
}
