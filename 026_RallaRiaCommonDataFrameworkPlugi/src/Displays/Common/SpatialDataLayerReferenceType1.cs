using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    #region Auto-Generated Code Below

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SpatialDataLayerReferenceType", Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialDataLayerReferenceType1 : EntityReplicationType {

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string spatialDataLayerID;
    }

    #endregion
}
