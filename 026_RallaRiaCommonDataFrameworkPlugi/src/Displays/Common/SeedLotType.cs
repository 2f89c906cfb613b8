using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    #region Auto-Generated Code Below

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SeedLotType : EntityReplicationType {

        [System.Xml.Serialization.XmlElement("SeedGerminationPercent")]
        public VariableRepresentationValueType _SeedGerminationPercent;

        public DefinedTypeRepresentationValue dtSeedSize;

        [System.Xml.Serialization.XmlElement("SeedWeight")]
        public SeedLotTypeSeedWeight _SeedWeight;

        #region Auto-Generated Methods and Properties

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime dateTested;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateTestedSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string seedOrigin;
        #endregion Auto-Generated Methods and Properties
    }

    #endregion
}
