using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    #region Auto-Generated Code Below

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SeedLotTypeSeedWeight {

        public VariableRepresentationValueType vrSeedsPerContainer;
        public VariableRepresentationValueType vrSeedsPerWeight;
        public VariableRepresentationValueType vrWeightPerContainer;
        public VariableRepresentationValueType vrWeightPer1000Seed;
    }

    #endregion
}
